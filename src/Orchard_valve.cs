/*
 * Opens a valve once. The first touch sets its cap flag in Control, calls Check at once, and
 * slides three cap objects outward over 2.1 seconds; later touches do nothing. For a valve that is
 * already open, Start puts the caps at their end positions.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Orchard_valve : MonoBehaviour {
	public int valveNumber;
	public GameObject capObject1;
	public GameObject capObject2;
	public GameObject capObject3;
	private Vector3 cap1location;
	private Vector3 cap2location;
	private Vector3 cap3location;
	private bool isMoving;
	
	public virtual void  Start (){
		// a saved game's open caps stand where SmoothMove leaves them
		if (Control.orchardCap[valveNumber]){
			capObject1.transform.position += new Vector3(.45f, 0f, .76f);
			capObject2.transform.position += new Vector3(.45f, 0f, -.76f);
			capObject3.transform.position += new Vector3(-.9f, 0f, 0f);
		}
	}
	
	public virtual void  Touched (){
		if (!Control.orchardCap[valveNumber]){
			audio.Play();
			Control.orchardCap[valveNumber] = true; //isMoving, tmp state while button moves into pushed position
			StartCoroutine(SmoothMove());
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothMove (){
		isMoving = true;
		// The starting positions are captured so that each cap moves by a fixed offset from
		// wherever it stands. These are the same offsets that Start applies.
		cap1location = capObject1.transform.position;
		cap2location = capObject2.transform.position;
		cap3location = capObject3.transform.position;
		float t = 0;
		while (t <= 1f){
			// t passes 1 after about 2.1 seconds of frames, and SmoothStep eases the start and the
			// end of the slide.
			t += Time.deltaTime / 2.1f;
			capObject1.transform.position = Vector3.Lerp(cap1location, cap1location + new Vector3(.45f, 0f, .76f), Mathf.SmoothStep(0f, 1.0f, t));
			capObject2.transform.position = Vector3.Lerp(cap2location, cap2location + new Vector3(.45f, 0f, -.76f), Mathf.SmoothStep(0f, 1.0f, t));
			capObject3.transform.position = Vector3.Lerp(cap3location, cap3location + new Vector3(-.9f, 0f, 0f), Mathf.SmoothStep(0f, 1.0f, t));
			yield return 0;
		}
		isMoving = false;
	}
}
