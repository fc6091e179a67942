/*
 * Pushes its rigidbody along its local y axis every physics step.
 */
using UnityEngine;

public class TramPusher : MonoBehaviour {

	public void FixedUpdate () {
		transform.rigidbody.AddRelativeForce(0, 20, 0);
		print("pish");
	}
}
