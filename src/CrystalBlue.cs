using UnityEngine;

[System.Serializable]
public class CrystalBlue : MonoBehaviour {
	/// <summary>
	/// Picked once on touch, as CrystalRed is: counted, hidden and untagged.
	/// </summary>
	public int crystalNumber;

	public virtual void  Start (){
		if (Control.blueCrystal[crystalNumber]){
			foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>()) r.enabled = false;
			transform.tag = "Untagged";
		}
	}

	public virtual void  Touched (){
		if (!Control.blueCrystal[crystalNumber]){
			audio.Play();
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
			{
				r.enabled = false;
			}
			transform.tag = "Untagged";
			Control.blueCrystal[crystalNumber] = true;
			Control.blueCrystalPicked ++;
		}
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check ();
	}
}
