/*
 * Turns touches into first-person look and movement for a CharacterController, and sizes the touch
 * buttons to screen density. Update reads every touch each frame. In simple-controls mode the left
 * fifth of the screen holds the forward, back and run buttons and the rest is a look pad.
 * Otherwise the left half is a virtual joystick measured from where the finger landed, and the
 * right half looks. A touch that ends near where it began counts as a tap and calls interactWith.
 * Afterwards a centre-screen raycast sets the crosshair icon, and unless the menu is up the stored
 * inputs turn the body and camera pivot and move the character with gravity.
 */
using UnityEngine;

public partial class TouchNav : MonoBehaviour {
	
	public Transform cameraPivot;
	public GameObject icon;
	
	public GUITexture buttonForward;
	public GUITexture buttonBack;
	public GUITexture buttonRun;
	public GUITexture buttonSnapshot;
	public GUITexture buttonMenu;
	
	public float speed = 4;
	/// <summary>
	/// Joystick radius in density-scaled pixels; a drag this far or farther gives full input.
	/// </summary>
	public int moveStickDiff = 100;
	/// <summary>
	/// rotationX is static so the tram rail triggers can reset the yaw when the tram stops.
	/// </summary>
	[System.NonSerialized]
	public static float rotationX;
	public float rotationY;
	public int minimumY = -20;
	public int maximumY = 20;
	/// <summary>
	/// Null until the first touch and set to -1 on release, which no real finger id matches.
	/// </summary>
	private int? rightFingerID;
	private int? leftFingerID;
	private Vector2 rightFingerCenter;
	private Vector2 leftFingerCenter;
	private Vector2 mDiff;
	private Vector2 leftFingerInput;
	private Vector2 rightFingerInput;
	private Vector3 moveDirection = Vector3.zero;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 cameraVelocity = Vector3.zero;
	private Vector3 velocity = Vector3.zero;
	private float movementOriginX;
	private float movementOriginY;
	
	//make icon on center red if you near interactive object
	private RaycastHit hit;
	private Ray ray;
	private bool fingerDown;
	private GameObject tram;
	
	/// <summary>
	/// Placeholder only; Start replaces it with half of the screen size, which the centre raycast
	/// aims through.
	/// </summary>
	private Vector2 screenCenter = new Vector2(400, 240);
	private float GUIscale;
	private Renderer[] allRenderers;
	private GameObject tGO;
	
	public void Start() {
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		screenCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		
		tram = GameObject.Find("Tram");
		
		if (Screen.dpi > 0) {	 
			// 218 dpi is the reference density. On a 326 dpi screen GUIscale is about 1.5, so a
			// 165-pixel button becomes about 247 pixels.
			GUIscale = Screen.dpi / 218;
		} else {
			// Screen.dpi reports 0 when the density is unknown, so a fixed scale is used instead.
			GUIscale = 1.5f;
		}
		
		Rect inset = buttonBack.pixelInset;
		inset.width = 165 * GUIscale;
		inset.height = 165 * GUIscale;
		buttonBack.pixelInset = inset;
		inset = buttonForward.pixelInset;
		inset.width = 165 * GUIscale;
		inset.height = 165 * GUIscale;
		buttonForward.pixelInset = inset;
		inset = buttonRun.pixelInset;
		inset.width = 165 * GUIscale;
		inset.height = 165 * GUIscale;
		buttonRun.pixelInset = inset;
		
		inset = buttonSnapshot.pixelInset;
		inset.width = 165 * GUIscale;
		inset.height = 165 * GUIscale;
		buttonSnapshot.pixelInset = inset;
		
		inset = buttonMenu.pixelInset;
		inset.width = 80 * GUIscale;
		inset.height = 80 * GUIscale;
		buttonMenu.pixelInset = inset;
		
		// Placed after the resize so the offset uses the scaled height.
		inset = buttonSnapshot.pixelInset;
		inset.y = Screen.height - inset.height;
		buttonSnapshot.pixelInset = inset;
		inset = buttonMenu.pixelInset;
		inset.y = Screen.height - inset.height;
		buttonMenu.pixelInset = inset;
		
		setGUI();
	}
	
	/// <summary>
	/// Hides the movement and menu buttons while the menu is open; buttonSnapshot is left as it is.
	/// </summary>
	public void hideGUI() {
		buttonBack.GetComponent<GUITexture>().enabled = false;
		buttonForward.GetComponent<GUITexture>().enabled = false;
		buttonRun.GetComponent<GUITexture>().enabled = false;
		buttonMenu.GetComponent<GUITexture>().enabled = false;
	}
	
	/// <summary>
	/// Recentres the menu button and shows the movement buttons only in simple-controls mode; the
	/// menu button stays visible either way.
	/// </summary>
	public void setGUI() {
		Rect menuInset = buttonMenu.pixelInset;
		menuInset.x = Screen.width/2 - menuInset.width/2;
		buttonMenu.pixelInset = menuInset;
	
		if (Control.simpleControls) {	
			buttonBack.GetComponent<GUITexture>().enabled = true;
			buttonForward.GetComponent<GUITexture>().enabled = true;
			buttonRun.GetComponent<GUITexture>().enabled = true;
			buttonMenu.GetComponent<GUITexture>().enabled = true;
		} else {
			buttonBack.GetComponent<GUITexture>().enabled = false;
			buttonForward.GetComponent<GUITexture>().enabled = false;
			buttonRun.GetComponent<GUITexture>().enabled = false;
			buttonMenu.GetComponent<GUITexture>().enabled = true;
		}
	}
	
	public void Update () {
	
		fingerDown = false;
	
		float stickLength;
		foreach (Touch touch in Input.touches) {
			 
			fingerDown = true;
			 
			// Acts on a release over the menu button, and not while the tram moves: the game is
			// saved, the _Menu renderers are shown, the cameras are switched and the buttons are
			// hidden. The same touch is then still processed below.
			if (buttonMenu.HitTest (touch.position) && touch.phase == TouchPhase.Ended && !Control.isTramMoving) {
			
				GameStateSaver saver = GameObject.Find("_Control").GetComponent<GameStateSaver>();
				saver.Save();
			
				tGO = GameObject.Find("_Menu");
				allRenderers = tGO.GetComponentsInChildren<Renderer>();
				foreach (Renderer rend in allRenderers) rend.enabled = true;
				Control.isMenuUp = true;
				Control.mainCamera.enabled = false;
				Control.menuCamera.enabled = true;
				hideGUI();
			}
		 
			if (Control.simpleControls) {
		 
				//start touch
				if (touch.phase == TouchPhase.Began) {
					// A touch that starts in the left fifth picks the forward input: 0.35 for
					// forward, -0.35 for back, 1 for run. A touch there outside all three buttons
					// leaves the input unchanged.
					if (touch.position.x < Screen.width/5) {
						leftFingerID = touch.fingerId;
							if (buttonForward.HitTest (touch.position)) {
								leftFingerInput.y = 0.35f;
							} else if (buttonBack.HitTest (touch.position)) {
								leftFingerInput.y = -0.35f;
							} else if (buttonRun.HitTest (touch.position)) {
								leftFingerInput.y = 1;
							}
					//right notch
					} else {
						rightFingerID = touch.fingerId;
						rightFingerCenter = touch.position;
					}
				} else if (touch.phase == TouchPhase.Moved) {
					if (rightFingerID == touch.fingerId) {
							// Look input is the finger's movement this frame scaled by
							// smoothDeltaTime. It returns to zero when the finger rests or lifts.
							rightFingerInput = touch.deltaPosition * Time.smoothDeltaTime;
					}
				} else if (touch.phase == TouchPhase.Stationary) {
					if (touch.position.x > Screen.width/5) {
						rightFingerInput.Set(0, 0);
					}
				
				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					if (touch.position.x > Screen.width/5) {
						rightFingerID = -1;
							rightFingerInput.Set(0, 0);
							//tap
							if ((Mathf.Abs(rightFingerCenter.x - touch.position.x) + Mathf.Abs(rightFingerCenter.y - touch.position.y)) / GUIscale < 10) {
								interactWith();
							}
					} else {
						// Lifting in the left fifth stops forward motion, whichever button was
						// held.
						leftFingerInput.y = 0;
					}
				}
			} else {
			
				//start touch
				if (touch.phase == TouchPhase.Began) {
					// In joystick mode the screen splits at half width, and the left finger's
					// landing point becomes the stick centre.
					if (touch.position.x < Screen.width/2) {
						leftFingerID = touch.fingerId;
						leftFingerCenter = touch.position;
					//right notch
					} else {
						rightFingerID = touch.fingerId;
						rightFingerCenter = touch.position;
					}
				} else if (touch.phase == TouchPhase.Moved) {
					// Moves are sorted by where the finger is now, so a left finger dragged past
					// the middle stops updating the stick until it returns.
					if (touch.position.x < Screen.width/2) {
						if (leftFingerID == touch.fingerId) {
						
							mDiff = touch.position - leftFingerCenter;
							// The length is clamped to moveStickDiff and divided by it, so input
							// runs from 0 to 1 along the drag direction. With moveStickDiff 100
							// and GUIscale 1.5, a 90-pixel drag gives 60 and input 0.6; a
							// 200-pixel drag gives 133, clamped to 100, and input 1.
							stickLength = mDiff.magnitude / GUIscale;
							
							if (stickLength > moveStickDiff) {
								stickLength = moveStickDiff;
							}
							leftFingerInput = mDiff.normalized * stickLength / moveStickDiff;
						}
					
					} else {
						if (rightFingerID == touch.fingerId) {
							rightFingerInput = touch.deltaPosition * Time.smoothDeltaTime;
						}
					}
				} else if (touch.phase == TouchPhase.Stationary) {
					if (touch.position.x > Screen.width/2) {
						rightFingerInput.Set(0, 0);
					}
				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					//left notch
					if (touch.fingerId == leftFingerID) {
						leftFingerID = -1;
						leftFingerInput.Set(0, 0);
						//tap
						if ((Mathf.Abs(leftFingerCenter.x - touch.position.x) + Mathf.Abs(leftFingerCenter.y - touch.position.y)) / GUIscale < 10) {
							interactWith();
						}
					} 
					//right notch
					if (touch.fingerId == rightFingerID) {
						rightFingerID = -1;
						rightFingerInput.Set(0, 0);
						//tap
						if ((Mathf.Abs(rightFingerCenter.x - touch.position.x) + Mathf.Abs(rightFingerCenter.y - touch.position.y)) / GUIscale < 10) {
							interactWith();
						}
						}
					}
				}
			}

		// The icon's texture offset becomes 0.5 when an object tagged Interactive lies within 3
		// units of the screen centre, and 0 otherwise.
		ray = Control.mainCamera.ScreenPointToRay(screenCenter);
		if (Physics.Raycast(ray, out hit, 3)) {
			if (!string.IsNullOrEmpty(hit.transform.tag) && hit.transform.tag == "Interactive") {
				icon.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0,0.5f));
			} else {
				icon.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0,0));
			}
		} else {
			icon.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0,0));
		}
		
		if (!Control.isMenuUp) {
			// Yaw accumulates without limit, and Slerp at 0.2 closes a fifth of the gap each frame
			// to smooth turns. While the tram moves the body is not turned, but rotationX still
			// collects input.
			rotationX += rightFingerInput.x * 25 * Control.turnSpeed;
			if (!Control.isTramMoving) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler (0, rotationX, 0), 0.2f);
			rotationY += rightFingerInput.y * 25 * Control.turnSpeed;
			// Pitch is clamped to minimumY..maximumY, by default -20 to 20 degrees, and negated
			// for the pivot's x rotation.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				cameraPivot.localRotation = Quaternion.Slerp(cameraPivot.localRotation, Quaternion.Euler(-rotationY, 0, 0), 0.2f);
			
			//movement left joyStick 
			moveDirection = thisTransform.TransformDirection(new Vector3(leftFingerInput.x / 2 * Control.walkSpeed, 0, leftFingerInput.y * Control.walkSpeed));
			moveDirection *= speed;
			// Gravity is added as a fixed velocity each frame rather than accumulated.
			moveDirection += Physics.gravity;
			// The movement lock stops walking but not looking.
			if (!Control.playerMovmentDisabled) character.Move(moveDirection * Time.smoothDeltaTime);	
				
		}
		 
	}
}
