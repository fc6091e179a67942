/*
 * Each touch plays the sound, flips the waterPumpWind entry at switchNumber, and has the _Control
 * manager re-run its solved check.
 */
using UnityEngine;

[System.Serializable]
public class Water_PumpWindSwitch : MonoBehaviour {
	public int switchNumber;
	
	public virtual void  Touched (){
		audio.Play();
		Control.waterPumpWind[switchNumber] = !Control.waterPumpWind[switchNumber];
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check();
	}
}
