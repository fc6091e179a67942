/*
 * When the player enters, tells the myLOD component on _Control to hide one named group and show
 * another, each only if its name is set, and stores a new location name in Control.location.
 */
using UnityEngine;

public class LODtrigger : MonoBehaviour {

	public string groupToHide;
	public string groupToShow;
	public string newLoaction;
	private GameObject sky;
	
	public void Start () {
		sky = GameObject.Find("Sky");
	}

	public void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Player") {
			
			myLOD control = GameObject.Find("_Control").GetComponent<myLOD>();
			
			if (!string.IsNullOrEmpty(groupToHide))
				control.showHide(groupToHide, false);

			if (!string.IsNullOrEmpty(groupToShow))
				control.showHide(groupToShow, true);

			if (newLoaction != string.Empty) 
				Control.location = newLoaction;
			}
	}
	
	public void Main () {}
}
