using UnityEngine;
using System.Collections;

[System.Serializable]
public class Water_WellValve : MonoBehaviour {
	public float yStart;
	public float yEnd;
	public float moveTime;
	private bool isMoving;
	
	/// <summary>
	/// Opening the valve raises the well water to yEnd, closing it takes the water back to yStart.
	/// </summary>
	public virtual void  Touched (){
		// Touches are ignored mid-move, so the flag and the water never part.
		if (!isMoving){
			audio.Play();
			Control.Water_WellValve = !Control.Water_WellValve;
			if (Control.Water_WellValve) StartCoroutine(SmoothMove(yEnd, moveTime));
			else StartCoroutine(SmoothMove(yStart, moveTime));
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothMove (float y, float seconds){
		isMoving = true;
		GameObject water = GameObject.Find("Water_WellWater");
		Vector3 start = water.transform.position;
		float t = 0;
		// The last pass takes t past 1, and SmoothStep clamps it, so the water ends exactly at y.
		// A moveTime of 0 makes t infinite and moves it in one step.
		while (t <= 1f){
			t += Time.deltaTime / seconds;
			water.transform.position = Vector3.Lerp(start, new Vector3(start.x, y, start.z), Mathf.SmoothStep(0f, 1.0f, t));
			yield return 0;
		}
		isMoving = false;
	}
}
