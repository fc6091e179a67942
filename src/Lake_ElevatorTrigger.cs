/*
 * A two-stop elevator like the others that answers the player only after more than 23 red crystals
 * are picked. It plays no sound, has no starting pause, and neither checks nor sets
 * Control.isMoving. The state entry flips as the ride starts, and Start restores state 2 at yEnd.
 */
using UnityEngine;
using System.Collections;

public class Lake_ElevatorTrigger : MonoBehaviour {

	public int elevatorNumber;
	public GameObject elevator;
	public GameObject blockObject;
	public float yStart;
	public float yEnd;
	public float moveTime;
	private GameObject tGO;
	
	public void OnTriggerEnter(Collider collision) {
	
		// The count must reach 24 before the trigger does anything.
		if (collision.gameObject.tag == "Player" && Control.redCrystalPicked > 23) {

			if (Control.elevatorState[elevatorNumber] == 1) {
					StartCoroutine(SmoothMove(yStart, yEnd, moveTime));
					Control.elevatorState[elevatorNumber] = 2;
			} else if (Control.elevatorState[elevatorNumber] == 2) {
					StartCoroutine(SmoothMove(yEnd, yStart, moveTime));
					Control.elevatorState[elevatorNumber] = 1;
			}
		}
	}
		
		public IEnumerator SmoothMove(float start, float offset, float seconds) {
			
			// The ride begins from the elevator's current position.
			Vector3 currentLocation = elevator.transform.position;
			float t = 0.0f;
			while(t <= 1.0f) {
					t += Time.deltaTime / seconds;
					// As in the other elevators, the target height is the second stop, offset.
					elevator.transform.position = Vector3.Lerp(currentLocation, new Vector3(currentLocation.x, offset, currentLocation.z), Mathf.SmoothStep(0.0f, 1.0f, t));
					yield return null;
			}

			}
	
	public void Start () {
		// a saved game's elevator stands at its stop
		Vector3 currentLocation = elevator.transform.position;
		if (Control.elevatorState[elevatorNumber] == 2) elevator.transform.position = new Vector3(currentLocation.x, yEnd, currentLocation.z);
	}
	
	public void Main () {}
	
}
