using UnityEngine;
using System.Collections;

/// <summary>
/// The tram's forward and back arrows: a touch inside the tram drives it to the next stop in its
/// direction, where a TramRailTrigger stops it.
/// </summary>
public class TramArrow : MonoBehaviour {

	public bool forward;
	public string[] stops;
	public float speed;
	
	public void Touched () {
		if (Control.TramTrigger && !Control.isTramMoving) {
			// a location not in the list counts as the first stop
			int stop = System.Array.IndexOf(stops, Control.TramLocation);
			if (stop < 0) stop = 0;
			int next = forward ? stop + 1 : stop - 1;
			if (next < 0 || next >= stops.Length) return;
			
			// the forward arrow stays dark at these stops
			if (forward && stops[stop] == "Querry" &&
			    (Control.querryDrillStatus[6] != 1 || Control.querryDrillStatus[7] != 1)) return;
			if (forward && stops[stop] == "ControlEndTop" && !Control.gameSolved) return;
			
			audio.Play();
			Control.TramLocation = stops[next];
			Control.isTramMoving = true;
			Control.playerMovmentDisabled = true;
			Control.player.transform.parent = GameObject.Find("Tram").transform;
			StartCoroutine(Drive(forward ? 1 : -1));
		}
	}
	
	/// <summary>
	/// Drives the tram along its rail, its local y axis, until a rail trigger clears isTramMoving.
	/// </summary>
	public IEnumerator Drive (float direction) {
		GameObject tram = GameObject.Find("Tram");
		while (Control.isTramMoving) {
			tram.transform.position += tram.transform.TransformDirection(new Vector3(0, direction * speed * Time.deltaTime, 0));
			yield return null;
		}
	}
}
