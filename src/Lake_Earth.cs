using UnityEngine;
using System.Collections;

public class Lake_Earth : MonoBehaviour {
	
	public GameObject elevator;
	public float offset;
	public float moveTime;
	private GameObject tGO;
	private Vector3 currentLocation;
	
	/// <summary>
	/// Raises the object once only; Control.earthUp stays true afterwards, so later touches do
	/// nothing.
	/// </summary>
	public void Touched() {
		if (!Control.earthUp) {
			
			StartCoroutine(SmoothMove(offset, moveTime));
		
		}
	}
		
		public IEnumerator SmoothMove(float offset, float seconds) {
		
			// If another move is running the rise is skipped, and earthUp stays false, so a later
			// touch raises it.
			if (!Control.isMoving) {
		
				Control.earthUp = true;
				currentLocation = elevator.transform.position;
				float t = 0.0f;
				while(t <= 1.0f) {
						t += Time.deltaTime / seconds;
						// Rises by offset from wherever the object stands when the move starts.
						elevator.transform.position = Vector3.Lerp(currentLocation, new Vector3(currentLocation.x, currentLocation.y + offset, currentLocation.z), Mathf.SmoothStep(0.0f, 1.0f, t));
						yield return null;
				}
			
			}
		}
	
	public void Start () {
		// a saved game's raised earth stands raised
		if (Control.earthUp) elevator.transform.position += new Vector3(0, offset, 0);
	}
	
	public void Main () {}
	
}
