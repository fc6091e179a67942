/*
 * Turns a mirror in 60-degree steps through six positions numbered 1 to 6. The current position is
 * kept in Control's shared orchardMirrorAngle array so that Check can read it. While a turn
 * animates, that entry holds 0, and Check is called both when the turn starts and when it ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OrchardRoom_Rotator : MonoBehaviour {
	// For use with multiple "mirror" objects.
	public int mirrorNumber;
	public GameObject mirrorObject;
	public int initialAngle;
	public GameObject[] beamObject;
	public bool isSource;
	public int[] mirrorHit;
	public int[] crystalHit;
	public int[] distanceHit;
	private bool isRotating;
	private int ang;
	private int i;
	
	// Use this for initialization
	public virtual void  Start (){
		// Position n faces yaw n*60-30, so position 1 is 30 degrees and position 6 is 330.
		mirrorObject.transform.rotation = Quaternion.Euler(0f, initialAngle*60-30, 0f);
		Control.orchardMirrorAngle[mirrorNumber] = initialAngle;
		ang = initialAngle;
	}
	
	public virtual void  Touched (){
		if (!isRotating){
			audio.Play();
			ang = Control.orchardMirrorAngle[mirrorNumber];
			StartCoroutine(SmoothRotate(ang*60-30, (ang+1)*60-30, 1.0f));
			ang ++;
			// From position 6 the turn goes to 390 degrees, which is the same facing as 30, and
			// the stored position wraps to 1.
			if (ang > 6) ang = 1;
			Control.orchardMirrorAngle[mirrorNumber] = 0; //isRotating, tempo state while mirror animates movement
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothRotate (float start, float end, float seconds){
		isRotating = true;
		float t = 0;
		while (t <= 1f){
			t += Time.deltaTime / seconds;
			mirrorObject.transform.rotation = Quaternion.Euler(0f, Mathf.SmoothStep(start, end, t), 0f);
			yield return 0;
		}
		isRotating = false;
		Control.orchardMirrorAngle[mirrorNumber] = ang;
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check();
	}
}
