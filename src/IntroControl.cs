/*
 * Runs the title screen: a startup animation fades the logo in and tilts the camera down, then
 * Update turns the first touch into a short raycast and acts on the name of the object hit. NewBox
 * and NoBox swing the camera to and from the new-game panel and share isMoving, so one swing
 * finishes before another starts. ContinueBox and YesBox load the game level, YesBox after
 * clearing saved preferences.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroControl : MonoBehaviour {
	public GameObject cameraObject;
	public GameObject logo;
	public GameObject newGame;
	public string[] tips;
	private float logoColor;
	private Ray ray;
	private RaycastHit hit;
	private bool isMoving;
	private GameObject tGO;
	
	public virtual IEnumerator Start () {
		// The panel stays transparent until goToNew raises its alpha.
		newGame.transform.renderer.material.SetColor("_Color", new Color(1f,1f,1f,0.0f));
		cameraObject.transform.position = new Vector3(0f, 3f, -2f);
		cameraObject.transform.localRotation = Quaternion.Euler(0f,0f,0f);
		float t = 0f;
		while (t <=1f){
			t += Time.deltaTime / 2.0f;
			// SmoothStep's 0 to 1 is doubled, so the emissive colour ends at 2, twice full
			// brightness, after about two seconds.
			logoColor = Mathf.SmoothStep(0f, 1f, t)*2.0f;
			logo.transform.renderer.material.SetColor("_Emissive", new Color(logoColor, logoColor, logoColor, logoColor));
			yield return 0;
		}
		t = 0;
		// Second phase: over two more seconds the camera pitches down to 24 degrees and drops from
		// height 3 to 1.5. This is the pose that goToNew starts from and goBackFromNew ends at.
		while (t <=1f){
			t += Time.deltaTime / 2.0f;
			cameraObject.transform.localRotation = Quaternion.Euler(Mathf.SmoothStep(0f, 24f, t), Mathf.SmoothStep(0f, 0f, t), Mathf.SmoothStep(0f, 0f, t));
			cameraObject.transform.position = new Vector3(Mathf.SmoothStep(0f, 0f, t), Mathf.SmoothStep(3f, 1.5f, t), Mathf.SmoothStep(-2.0f, -2.0f, t));
			yield return 0;
		}
	}
	
	public virtual void  Update (){
		if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
		{
			Application.Quit();
		}
		else
		{
			int touchCount = Input.touchCount;
			
			if (touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				
				// Get a ray from the camera to the touch position
				ray = cameraObject.camera.ScreenPointToRay(touch.position);
				
				// See if the ray hit anything
				// The third parameter (10.0f) is the length of the ray.
				if (Physics.Raycast(ray, out hit, 10.0f))
				{
					// Is the name the same as what we expect?
					if (hit.transform.name == "NewBox" && !isMoving) {
						isMoving = true;
						StartCoroutine(goToNew());
					}
					if (hit.transform.name == "ContinueBox") {
						// Saved preferences are kept, so the level can resume. The dark
						// background, clock and a tip are shown right after the load call.
						Application.LoadLevel("XonEp3");
						tGO = GameObject.Find("DarkBG");
						tGO.transform.renderer.enabled = true;
						tGO = GameObject.Find("HourClock");
						tGO.transform.renderer.enabled = true;
						tGO = GameObject.Find("TipText");
						tGO.transform.renderer.enabled = true;
						// Random.Range with ints excludes the upper bound, so any index from 0 to
						// tips.Length - 1 can be chosen.
						tGO.GetComponent<TextMesh>().text = tips[Random.Range(0, tips.Length)];
					}	
					if (hit.transform.name == "ExitBox") Application.Quit();
					if (hit.transform.name == "NoBox" && !isMoving) {
						isMoving = true;
						StartCoroutine(goBackFromNew());
					}
					if (hit.transform.name == "YesBox") {
						// Clearing every saved preference before loading is what makes this a new
						// game.
						PlayerPrefs.DeleteAll();
						Application.LoadLevel("XonEp3");
						newGame.transform.renderer.material.SetColor("_Color", new Color(1f,1f,1f,0.0f));
						tGO = GameObject.Find("DarkBG");
						tGO.transform.renderer.enabled = true;
						tGO = GameObject.Find("HourClock");
						tGO.transform.renderer.enabled = true;
						tGO = GameObject.Find("TipText");
						tGO.transform.renderer.enabled = true;
						tGO.GetComponent<TextMesh>().text = tips[Random.Range(0, tips.Length)];
					}
					if (hit.transform.name == "BTN_Exit") Application.Quit();
				}
			}
		}
	}
	
	public virtual IEnumerator goToNew (){
		float t = 0;
		while (t <=1f){
			t += Time.deltaTime / 1.5f;
			cameraObject.transform.localRotation = Quaternion.Euler(Mathf.SmoothStep(24.0f, 0.0f, t), 0f, 0f);
			cameraObject.transform.position = new Vector3(Mathf.SmoothStep(0f, 0.33f, t), Mathf.SmoothStep(1.5f, 0.65f, t), Mathf.SmoothStep(-2.0f, -0.4f, t));
			newGame.transform.renderer.material.SetColor("_Color", new Color(1f,1f,1f,t));
			yield return 0;
		}
		isMoving = false;
	}
	
	public virtual IEnumerator goBackFromNew (){
		float t = 0;
		while (t <=1f){
			t += Time.deltaTime / 1.5f;
			// Pitch runs from 0 to 24 as t rises, because SmoothStep gets 1-t, so this retraces
			// goToNew backwards.
			cameraObject.transform.localRotation = Quaternion.Euler(Mathf.SmoothStep(24.0f, 0.0f, 1-t), 0f, 0f);
			cameraObject.transform.position = new Vector3(Mathf.SmoothStep(.33f, 0f, t), Mathf.SmoothStep(.65f, 1.5f, t), Mathf.SmoothStep(-.4f, -2.0f, t));
			newGame.transform.renderer.material.SetColor("_Color", new Color(1f,1f,1f,1-t));
			yield return 0;
		}
		isMoving = false;
	}
}
