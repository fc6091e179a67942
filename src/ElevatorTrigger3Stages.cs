/*
 * Cycles an elevator through four states, one step per player entry: 1 rests at yStart, 2 at
 * yMiddle on the way up, 3 at yEnd, 4 at yMiddle on the way down, then back to 1. Rides use the
 * same Control.isMoving gate and eased SmoothMove as the two-stop elevator. Start places a saved
 * elevator at its state's height.
 */
using UnityEngine;
using System.Collections;

public class ElevatorTrigger3Stages : MonoBehaviour {

	public int elevatorNumber;
	public GameObject elevator;
	public GameObject blockObject;
	public float yStart;
	public float yMiddle;
	public float yEnd;
	public float moveTime;
	private GameObject tGO;
	
	public void OnTriggerEnter(Collider collision) {
			
		if (collision.gameObject.tag == "Player" && !Control.isMoving) {
			audio.Play();
			// States 2 and 4 share a height but record the direction, so the next entry knows
			// whether to rise to yEnd or return to yStart.
			if (Control.elevatorState[elevatorNumber] == 1) {
					Control.elevatorState[elevatorNumber] = 2;
					StartCoroutine(SmoothMove(yStart, yMiddle, moveTime));
			} else if (Control.elevatorState[elevatorNumber] == 2) {
					Control.elevatorState[elevatorNumber] = 3;
					StartCoroutine(SmoothMove(yMiddle, yEnd, moveTime));
			} else if (Control.elevatorState[elevatorNumber] == 3) {
					Control.elevatorState[elevatorNumber] = 4;
					StartCoroutine(SmoothMove(yEnd, yMiddle, moveTime));
			} else if (Control.elevatorState[elevatorNumber] == 4) {
					Control.elevatorState[elevatorNumber] = 1;
					StartCoroutine(SmoothMove(yMiddle, yStart, moveTime));
			}
		}
	}
		
		public IEnumerator SmoothMove(float start, float offset, float seconds) {
			
			// Set before the pause, so entries during the wait are already ignored.
			Control.isMoving = true;
			yield return new WaitForSeconds(0.5f); 
			
			Vector3 currentLocation = elevator.transform.position;
			
			float t = 0.0f;
			while(t <= 1.0f) {
					t += Time.deltaTime / seconds;
					
					// The target height is the second stop, offset.
					elevator.transform.position = Vector3.Lerp(currentLocation, new Vector3(currentLocation.x, offset, currentLocation.z), Mathf.SmoothStep(0.0f, 1.0f, t));
					yield return null;
			}
			Control.isMoving = false;
		}
	
	public void Start () {
		// a saved game's elevator stands at its stage
		Vector3 currentLocation = elevator.transform.position;
		if (Control.elevatorState[elevatorNumber] == 2 || Control.elevatorState[elevatorNumber] == 4) elevator.transform.position = new Vector3(currentLocation.x, yMiddle, currentLocation.z);
		else if (Control.elevatorState[elevatorNumber] == 3) elevator.transform.position = new Vector3(currentLocation.x, yEnd, currentLocation.z);
	}
	
	public void Main () {}
	
}
