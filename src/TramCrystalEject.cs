using UnityEngine;

/// <summary>
/// Opens the tram once.
/// </summary>
public class TramCrystalEject : MonoBehaviour {

	public void Touched () {
		// Opens only once; nothing here sets tramOpen back.
		if (!Control.tramOpen) {
			audio.Play();
			Control.tramOpen = true;
			Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
			linkToScript_Manager.Check();
		}
	}
}
