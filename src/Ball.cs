using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ball : MonoBehaviour {
	public int ballNumber;
	public GameObject ballIndicatorObject;
	public GameObject door;
	private GameObject tGO;
	private bool isMoving;
	private int i;

	public virtual void  Start (){
		// a saved game's order: the indicators lit as SmoothFadeUp leaves them, and at 7 the
		// door open as SmoothMove leaves it and this ball past the order, as Touched leaves it
		if (ballNumber <= Control.ballOrder) ballIndicatorObject.transform.renderer.material.SetColor("_Color", new Color(1/1.28f, 1/1.28f, 1/1.28f, 1.0f));
		if (ballNumber == 7 && Control.ballOrder == 7){
			ballNumber = 8;
			door.renderer.material.SetFloat("_FadeValue", 1f);
			door.transform.position = new Vector3(0f, 0f, 34f);
		}
	}

	/// <summary>
	/// Balls must be touched in the order 1 to 7 through the shared Control.ballOrder; touching the
	/// ball equal to the current order does nothing.
	/// </summary>
	public virtual void  Touched (){
		if (Control.ballOrder != ballNumber){ //if a ball has not been touched yet in the right order...
			if (Control.ballOrder == (ballNumber - 1)){ //if this ball has been touched in the RIGHT order...
				StartCoroutine(SmoothFadeUp()); //fade this ball
				Control.ballOrder = ballNumber; //increase order number
				if (ballNumber == 7) { //if last ball touched in right order...
					// Setting the number to 8 makes this ball stop matching ballOrder 7, and a
					// later touch then counts as out of order and resets the sequence.
					ballNumber = 8;
					StartCoroutine(SmoothMove()); //open vault door
				}
			}
			else { //if this ball was touched out of order...
				StartCoroutine(SmoothFadeDown()); //reset ball indicators
				Control.ballOrder = 0; //reset order number
			}
			
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
	
	public virtual IEnumerator SmoothFadeUp (){
		isMoving = true;
		float t = 0;
		while (t <=1f){
			t += Time.deltaTime / 0.5f;
			// Dividing by 1.28 caps brightness near 0.78 when t reaches 1.
			ballIndicatorObject.transform.renderer.material.SetColor("_Color", new Color(t/1.28f, t/1.28f, t/1.28f, 1.0f));
			yield return 0;
		}
		isMoving = false;
	}
	
	public virtual IEnumerator SmoothFadeDown (){
		isMoving = true;
		float t = 0;
		while (t <=1f){
			t += Time.deltaTime / 0.5f;
			ballIndicatorObject.transform.renderer.material.SetColor("_Color", new Color(t/1.0f, t/1.28f, t/1.28f, 1.0f));
			// After the halfway point the red flash is overwritten by grey fading toward dark; at
			// t of 1 it is about 0.02.
			if (t > 0.5f) ballIndicatorObject.transform.renderer.material.SetColor("_Color", new Color(0.8f-t/1.28f, 0.8f-t/1.28f, 0.8f-t/1.28f, 1.0f));
			yield return 0;
		}
		isMoving = false;
		// When the fade ends, indicators BallIndicator1 to BallIndicator7 all go black; each of
		// those objects must exist.
		for (i = 1; i < 8; i++){
			tGO = GameObject.Find("BallIndicator" + i);
			tGO.transform.renderer.material.SetColor("_Color", new Color(0f, 0f, 0f, 1f));
		}
	}
	
	public virtual IEnumerator SmoothMove (){
		tGO = GameObject.Find("WallsDoorSound");
		tGO.audio.Play();
		float t = 0;
		while (t <= 1f){
			// The door opens over about 8 seconds, fading and sliding 34 units along z.
			t += Time.deltaTime / 8.0f;
			door.renderer.material.SetFloat("_FadeValue", t);
			door.transform.position = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 34f), Mathf.SmoothStep(0f, 1.0f, t));
			yield return 0;
		}
	}
}
