/*
 * Each touch plays this object's sound, flips the waterPumpValve entry chosen by valveNumber, and
 * has the _Control manager re-run its solved check.
 */
using UnityEngine;

[System.Serializable]
public class Water_PumpValve : MonoBehaviour {
	public int valveNumber;
	
	public virtual void  Touched (){
		audio.Play();
		Control.waterPumpValve[valveNumber] = !Control.waterPumpValve[valveNumber];
		Control linkToScript_Manager = GameObject.Find ("_Control").GetComponent<Control>(); //_Control GameObject is "game manager"
		linkToScript_Manager.Check();
	}
}
