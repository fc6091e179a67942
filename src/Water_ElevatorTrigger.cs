/*
 * Moves an elevator between two heights when the player enters this trigger, but only while
 * Control.waterPumpValve[2] is false, Control.waterPumpWind[2] is true and nothing else is moving.
 * Control.elevatorState records state 1 for yStart and state 2 for yEnd. The shared
 * Control.isMoving flag is held for the length of each SmoothMove coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Water_ElevatorTrigger : MonoBehaviour {
	public  int elevatorNumber;
	public  GameObject elevator;
	public  GameObject blockObject;
	public  float yStart;
	public  float yEnd;
	public  float moveTime;
	private GameObject tGO;
	
	
	public void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Player" && !Control.waterPumpValve[2] && Control.waterPumpWind[2] && !Control.isMoving) {
		// The state flips as soon as the move starts, so it names the destination. Because
		// isMoving is checked above, a second entry cannot reverse an elevator in mid-move.
		if (Control.elevatorState[elevatorNumber] == 1) {
			StartCoroutine(SmoothMove(yStart, yEnd, moveTime));
			Control.elevatorState[elevatorNumber] = 2;
		}
		else if (Control.elevatorState[elevatorNumber] == 2) {
			StartCoroutine(SmoothMove(yEnd, yStart, moveTime));
			Control.elevatorState[elevatorNumber] = 1;
		}
	}
	}
	
	public IEnumerator SmoothMove(float start, float offset, float seconds) {
		Control.isMoving = true;
		// The loop stops once t passes seconds, so the elevator is set at the target height after it.
		for (float t=0.0f; t<=seconds; t+=Time.deltaTime) {
			Vector3 position = elevator.transform.position;
			// t/seconds runs from 0 to 1. For example, with seconds at 2 and t at 1, the height is
			// halfway between start and offset, with easing at both ends.
			position.y = Mathf.SmoothStep(start, offset, t/seconds);
			elevator.transform.position = position;
			yield return 0;
		}
		Vector3 end = elevator.transform.position;
		end.y = offset;
		elevator.transform.position = end;
		Control.isMoving = false;
	}
	
	public void Start () {
		// a saved game's elevator stands at its stop
		Vector3 position = elevator.transform.position;
		position.y = yEnd;
		if (Control.elevatorState[elevatorNumber] == 2) elevator.transform.position = position;
	}
	
	public void Main () {}
}
