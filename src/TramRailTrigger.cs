using UnityEngine;

public class TramRailTrigger : MonoBehaviour {
	
	private GameObject tGO;
	private GameObject tram;
	public bool relesePlayer = false;
	public string stop;

	public void Start () {
		tram = GameObject.Find("Tram");
		// a saved game's tram stands at its stop: moved along its rail, its local y, to this trigger
		if (Control.TramLocation == stop) {
			Vector3 toStop = Quaternion.Inverse(tram.transform.rotation) * (transform.position - tram.transform.position);
			tram.transform.position += tram.transform.TransformDirection(new Vector3(0, toStop.y, 0));
		}
	}
	
	public void OnTriggerEnter(Collider collision) {	
	
		Transform ColliderTransform = collision.transform;
		// Reacts only to the tram reaching this rail trigger, which marks the tram as stopped.
		if (ColliderTransform.tag == "Tram") {		
			GameObject player = GameObject.Find("_Player");
			// Copying the player's current yaw stops TouchNav from turning the body to an old
			// rotationX once control returns.
			TouchNav.rotationX = player.transform.eulerAngles.y;
			Control.isTramMoving = false;
			
			//release player if need to
			if (relesePlayer) {
				// Only a trigger marked relesePlayer gives movement back to the player.
				Control.TramTrigger = false;
				Control.playerMovmentDisabled = false;
			}
			
			if (Control.TramLocation == "ControlEndTop" && !Control.gameSolved) {
				// Resets the arrow texture when the tram reaches the top end stop before the game
				// is solved.
				GameObject arrow = GameObject.Find("TramArrow001");
				arrow.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			}
		
		}
	}

	public void Main () {}

}
