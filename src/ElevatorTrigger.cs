/*
 * Moves an elevator between two heights each time the player enters the trigger. The stop is kept
 * in the shared Control.elevatorState entry, 1 at yStart and 2 at yEnd, and Start reads it back
 * for a saved game. The shared Control.isMoving flag blocks new rides while any SmoothMove that
 * sets it is running.
 */
using UnityEngine;
using System.Collections;

public class ElevatorTrigger : MonoBehaviour {

	public int elevatorNumber;
	public GameObject elevator;
	public GameObject blockObject;
	public float yStart;
	public float yEnd;
	public float moveTime;
	private GameObject tGO;
	
	public void OnTriggerEnter(Collider collision) {
	
		if (collision.gameObject.tag == "Player" && !Control.isMoving) {
			audio.Play();
			if (Control.elevatorState[elevatorNumber] == 1) {
					Control.elevatorState[elevatorNumber] = 2;
					StartCoroutine(SmoothMove(yStart, yEnd, moveTime));
			} else if (Control.elevatorState[elevatorNumber] == 2) {
					Control.elevatorState[elevatorNumber] = 1;
					StartCoroutine(SmoothMove(yEnd, yStart, moveTime));
			}
		}
	}
		
		public IEnumerator SmoothMove(float start, float offset, float seconds) {
			Control.isMoving = true;
			
			//wait until back in position
			yield return new WaitForSeconds(0.5f); 
			
			Vector3 currentLocation = elevator.transform.position;
			float t = 0.0f;
			while(t <= 1.0f) {
					// Progress reaches 1 after moveTime seconds, and SmoothStep eases the start
					// and end. For example, moveTime 2 at 50 frames per second takes about 100
					// frames.
					t += Time.deltaTime / seconds;
					// The target height is the second stop, offset.
					elevator.transform.position = Vector3.Lerp(currentLocation, new Vector3(currentLocation.x, offset, currentLocation.z), Mathf.SmoothStep(0.0f, 1.0f, t));
					yield return null;
			}
			Control.isMoving = false;
		}
	
	public void Start () {
		// a saved game's elevator stands at its stop
		Vector3 currentLocation = elevator.transform.position;
		if (Control.elevatorState[elevatorNumber] == 2) elevator.transform.position = new Vector3(currentLocation.x, yEnd, currentLocation.z);
	}
	
	public void Main () {}
	
}
