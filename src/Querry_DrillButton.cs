/*
 * Toggles a drill between pose1 (status 0) and pose2 (status 1) in Control's querryDrillStatus.
 * The status flips at once, and Check is called both then and after the move. A collision object
 * is switched on or off either when the move starts or when it ends, as reverseCollider chooses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Querry_DrillButton : MonoBehaviour {
	public int drillNumber;
	public GameObject drillObject;
	public GameObject collisionObject;
	public bool reverseCollider;
	public float moveTime;
	public Vector3 pose1;
	public Vector3 pose2;
	private bool isMoving;
	private bool colliderOnStart;
	
	public virtual void Start (){
		// a saved game's lowered drill stands at pose2, its collider as a finished move leaves it
		if (Control.querryDrillStatus[drillNumber] == 1){
			drillObject.transform.localPosition = pose2;
			collisionObject.collider.enabled = reverseCollider;
		}
	}
	
	public virtual void Touched (){
		// The button sound plays on every touch, even one ignored while the drill moves.
		audio.Play();
		if (!isMoving){
			drillObject.audio.Play();
			if (Control.querryDrillStatus[drillNumber] == 0){
				colliderOnStart = true;
				StartCoroutine(SmoothMove(pose1, pose2, moveTime));
				Control.querryDrillStatus[drillNumber] = 1;
			}
			else {
				colliderOnStart = false;
				StartCoroutine(SmoothMove(pose2, pose1, moveTime));
				Control.querryDrillStatus[drillNumber] = 0;
			}
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothMove (Vector3 start, Vector3 end, float seconds){
		isMoving = true;
		// With reverseCollider, lowering enables the collider and raising disables it, at the
		// start of the move. Without it, lowering disables it and raising enables it, at the end.
		// Start's setting for a lowered drill matches both cases.
		if (reverseCollider){
			collisionObject.collider.enabled = colliderOnStart;
		}
		
		float t = 0;
		while (t <= 1f){
			t += Time.deltaTime / seconds;
			drillObject.transform.localPosition = Vector3.Lerp(start, end, Mathf.SmoothStep(0f, 1.0f, t));
			yield return 0;
		}
		isMoving = false;
		if (!reverseCollider) collisionObject.collider.enabled = !colliderOnStart;
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check();
	}
}
