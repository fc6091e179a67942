/*
 * Marks a red crystal picked on its first touch: plays its sound, hides every child renderer,
 * untags it, and records it in Control's shared flags and count. Start reapplies the hidden,
 * untagged state for crystals already flagged.
 */
using UnityEngine;

[System.Serializable]
public class CrystalRed : MonoBehaviour {
	public int crystalNumber;

	public virtual void  Start (){
		// a saved game's picked crystal stays picked
		if (Control.redCrystal[crystalNumber]){
			foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>()) r.enabled = false;
			transform.tag = "Untagged";
		}
	}

	public virtual void  Touched (){
		if (!Control.redCrystal[crystalNumber]){
			audio.Play();
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
			// hide all renderer components
			foreach (Renderer r in rs)
			{
				r.enabled = false;
			}
			transform.tag = "Untagged";
			Control.redCrystal[crystalNumber] = true;
			Control.redCrystalPicked ++;
			print (Control.redCrystalPicked);
		}
		// Check runs on every touch, whether or not the crystal was picked.
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check ();
	}
}
