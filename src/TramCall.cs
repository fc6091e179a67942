using UnityEngine;

/// <summary>
/// The call button at a tram stop: brings the tram to this stop.
/// </summary>
public class TramCall : MonoBehaviour {

	public string stop;
	
	public void Touched () {
		if (!Control.isTramMoving && Control.TramLocation != stop) {
			audio.Play();
			Control.TramLocation = stop;
			Control.isTramMoving = true;
			
			// toward the button along the tram's rail, its local y axis
			Transform tram = GameObject.Find("Tram").transform;
			Vector3 toButton = Quaternion.Inverse(tram.rotation) * (transform.position - tram.position);
			TramArrow arrow = GameObject.Find("TramArrow001").GetComponent<TramArrow>();
			StartCoroutine(arrow.Drive(toButton.y > 0 ? 1 : -1));
		}
	}
}
