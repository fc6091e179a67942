/*
 * Steps a bridge through up to four poses, each a position or, with toRotate, a set of Euler
 * angles, and keeps the pose index in Control's querryBridgeStatus. Touched advances the index at
 * once, calls Check, and animates toward the new pose; isMoving blocks touches until the bridge
 * arrives.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Querry_WalkWayButton : MonoBehaviour {
	public int bridgeNumber;
	public GameObject bridgeObject;
	public GameObject collisionObject;
	public bool toRotate;
	public float moveTime;
	public int numberOfPoses;
	public Vector3 pose1;
	public Vector3 pose2;
	public Vector3 pose3;
	public Vector3 pose4;
	private bool isMoving;
	
	public virtual void Start (){
		// a saved game's bridge stands at the pose of its status; a new game's stays as it is
		if (Control.querryBridgeStatus[bridgeNumber] == 0) return;
		// The status indexes this four-entry array, so it must stay below four.
		Vector3[] poses = {pose1, pose2, pose3, pose4};
		Vector3 pose = poses[Control.querryBridgeStatus[bridgeNumber]];
		if (toRotate) bridgeObject.transform.localRotation = Quaternion.Euler(pose.x, pose.y, pose.z);
		else bridgeObject.transform.position = pose;
	}
	
	public virtual void Touched (){
		if (!isMoving){
			audio.Play();
			// Status 0 is pose1; after the last of numberOfPoses poses comes the first again.
			Vector3[] poses = {pose1, pose2, pose3, pose4};
			int from = Control.querryBridgeStatus[bridgeNumber];
			// With numberOfPoses 3, the status goes 0 to 1, 1 to 2, then 2 to 0. numberOfPoses
			// must be from 1 to 4.
			int to = (from + 1) % numberOfPoses;
			Control.querryBridgeStatus[bridgeNumber] = to;
			if (toRotate) StartCoroutine(SmoothRotate(poses[from], poses[to], moveTime));
			else StartCoroutine(SmoothMove(poses[from], poses[to], moveTime));
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothMove (Vector3 start, Vector3 end, float seconds){
		isMoving = true;
		float t = 0;
		while (t <= 1f){
			t += Time.deltaTime / seconds;
			bridgeObject.transform.position = Vector3.Lerp(start, end, Mathf.SmoothStep(0f, 1.0f, t));
			yield return 0;
		}
		isMoving = false;
	}
	
	public virtual IEnumerator SmoothRotate (Vector3 start, Vector3 end, float seconds){
		isMoving = true;
		float t = 0;
		while (t <= 1f){
			t += Time.deltaTime / seconds;
			// Each angle is eased on its own, so a turn from 350 to 10 goes the long way through
			// 180 rather than across 0.
			bridgeObject.transform.localRotation = Quaternion.Euler(Mathf.SmoothStep(start.x, end.x, t), Mathf.SmoothStep(start.y, end.y, t), Mathf.SmoothStep(start.z, end.z, t));
			yield return 0;
		}
		isMoving = false;
	}
}
