/*
 * Teleports whatever enters this trigger to teleportTo. When area is set, it also uses the myLOD
 * on _Control to hide the water, querry, orchard, orchardroom and egg groups and show area.
 */
using UnityEngine;

[System.Serializable]
public class WorldBase : MonoBehaviour {
	public  Vector3 teleportTo;
	public  bool area;
	
	public WorldBase() {
		// This is the default target, which a value serialized in the Inspector replaces.
		teleportTo = new Vector3(-15, 5, -35);
	}
	
	public void OnTriggerEnter (Collider collision) {
		collision.gameObject.transform.position = teleportTo;
		// Clearing the parent leaves the moved object free of whatever it was attached to.
		collision.gameObject.transform.parent = null;
		if (area) {
			myLOD controlObj = (myLOD)GameObject.Find("_Control").GetComponent (typeof(myLOD));
			controlObj.showHide("water", false);
			controlObj.showHide("querry", false);
			controlObj.showHide("orchard", false);
			controlObj.showHide("orchardroom", false);
			controlObj.showHide("egg", false);
			controlObj.showHide("area", true);
		}
}
	
	public void Main () {}
}
