/*
 * Copies the player's position, settings and puzzle progress from the static fields of Control
 * into PlayerPrefs, one key per value, and copies them back. Save and Load use the same key names.
 * Booleans are written as 1 or 0 and read back as true only when the stored value equals 1. Most
 * arrays are used from index 1, so index 0 is never stored. Both methods reuse the tGO and i
 * fields as scratch, and both need a scene object named Water_WellWater, while SetDisplacement
 * separately swaps the material on the Querry_Soil object.
 */
using UnityEngine;

public class GameStateSaver : MonoBehaviour
{

	
	/// <summary>
	/// Candidate materials for the Querry_Soil renderer, chosen by index in SetDisplacement.
	/// </summary>
	public Material[] Querry_SoilMaterials;
	 /// <summary>
	 /// Scratch reference to the last object found by name; each Find overwrites it, so it carries
	 /// nothing meaningful between calls.
	 /// </summary>
	 GameObject tGO;
	 /// <summary>
	 /// Loop counter shared by the loops in Save and Load.
	 /// </summary>
	 int i;
	 int t;
	 Renderer[] allRenderers;
	
	/// <summary>
	/// Writes each value in a fixed order and reads nothing back; calling it again overwrites the
	/// same keys.
	/// </summary>
	public void Save (){
		print("Saving");
		
		PlayerPrefs.SetFloat("PlayerX", Control.player.transform.position.x);
		// Height is stored 0.5 above the current position and Load applies the stored value
		// unchanged, so a player at y 3.0 is restored at y 3.5.
		PlayerPrefs.SetFloat("PlayerY", Control.player.transform.position.y+.5f);
		PlayerPrefs.SetFloat("PlayerZ", Control.player.transform.position.z);
		// Only the yaw is kept; Load rebuilds the rotation with zero pitch and roll.
		PlayerPrefs.SetFloat("PlayerAngle", Control.player.transform.eulerAngles.y);
		
		PlayerPrefs.SetString("location", Control.location);
		
		if (Control.isFpsShowing) 	PlayerPrefs.SetInt("isFpsShowing", 1);
			else 		PlayerPrefs.SetInt("isFpsShowing", 0);
			if (Control.isColorCorrectionOn) 	PlayerPrefs.SetInt("isColorCorrectionOn", 1);
			else 		PlayerPrefs.SetInt("isColorCorrectionOn", 0);
		if (Control.simpleControls) 	PlayerPrefs.SetInt("simpleControls", 1);
			else 		PlayerPrefs.SetInt("simpleControls", 0);
		
		
		
		PlayerPrefs.SetFloat("walkSpeed", Control.walkSpeed);
		PlayerPrefs.SetFloat("turnSpeed", Control.turnSpeed);
		
		// The cast drops any fractional part before storing, since the value is written with
		// SetInt.
		PlayerPrefs.SetInt("displacement", (int)Control.displacement);
		PlayerPrefs.SetInt("ballOrder", Control.ballOrder); 
		
		//blue
		if (Control.blueCrystal[1]) PlayerPrefs.SetInt("blueCrystal1", 1);
			else PlayerPrefs.SetInt("blueCrystal1", 0);
			if (Control.blueCrystal[2]) PlayerPrefs.SetInt("blueCrystal2", 1);
			else PlayerPrefs.SetInt("blueCrystal2", 0);
			if (Control.blueCrystal[3]) PlayerPrefs.SetInt("blueCrystal3", 1);
			else PlayerPrefs.SetInt("blueCrystal3", 0);
			if (Control.blueCrystal[4]) PlayerPrefs.SetInt("blueCrystal4", 1);
			else PlayerPrefs.SetInt("blueCrystal4", 0);
			if (Control.blueCrystal[5]) PlayerPrefs.SetInt("blueCrystal5", 1);
			else PlayerPrefs.SetInt("blueCrystal5", 0);
			
		PlayerPrefs.SetInt("blueCrystalPicked", Control.blueCrystalPicked);
		
		
		//Tram
		if (Control.tramOpen) PlayerPrefs.SetInt("tramOpen", 1);
			else PlayerPrefs.SetInt("tramOpen", 0);
		
		
		//red
		
		for (i = 1;  i < 25 ; i += 1) {
			// Runs for indices 1 to 24, building keys redCrystal1 through redCrystal24 by
			// appending the index to the name.
			if (Control.redCrystal[i]) PlayerPrefs.SetInt("redCrystal"+i, 1);
			else PlayerPrefs.SetInt("redCrystal"+i, 0);
		}
		
		// This uses the same 1 to 5 range as blueCrystal, which lets Load restore both arrays in
		// one loop.
		for (i = 1;  i < 6 ; i += 1) {
			if (Control.blueCrystalBase[i]) PlayerPrefs.SetInt("blueCrystalBase"+i, 1);
			else PlayerPrefs.SetInt("blueCrystalBase"+i, 0);
		}
		
		PlayerPrefs.SetInt("redCrystalPicked", Control.redCrystalPicked);
		
		PlayerPrefs.SetString("TramLocation", Control.TramLocation);
		
		
		
		//lift
		
		
		if (Control.earthUp) PlayerPrefs.SetInt("earthUp", 1);
		else PlayerPrefs.SetInt("earthUp", 0);
		// Elevator states are stored as raw ints for indices 1 to 4.
		PlayerPrefs.SetInt("elevatorState1", Control.elevatorState[1]);
		PlayerPrefs.SetInt("elevatorState2", Control.elevatorState[2]);
		PlayerPrefs.SetInt("elevatorState3", Control.elevatorState[3]);
		PlayerPrefs.SetInt("elevatorState4", Control.elevatorState[4]);
		
		if (Control.waterPumpValve[1]) PlayerPrefs.SetInt("waterPumpValve1", 1);
			else PlayerPrefs.SetInt("waterPumpValve1", 0);
			if (Control.waterPumpValve[2]) PlayerPrefs.SetInt("waterPumpValve2", 1);
			else PlayerPrefs.SetInt("waterPumpValve2", 0);
			if (Control.waterPumpValve[3]) PlayerPrefs.SetInt("waterPumpValve3", 1);
			else PlayerPrefs.SetInt("waterPumpValve3", 0);
			
			//lighthouse
			if (Control.Water_WellValve) PlayerPrefs.SetInt("Water_WellValve", 1);
			else PlayerPrefs.SetInt("Water_WellValve", 0);
			
			//wateropuming
			if (Control.waterPumpWind[1]) PlayerPrefs.SetInt("waterPumpWind1", 1);
			else PlayerPrefs.SetInt("waterPumpWind1", 0);
			if (Control.waterPumpWind[2]) PlayerPrefs.SetInt("waterPumpWind2", 1);
			else PlayerPrefs.SetInt("waterPumpWind2", 0);
			if (Control.waterPumpWind[3]) PlayerPrefs.SetInt("waterPumpWind3", 1);
			else PlayerPrefs.SetInt("waterPumpWind3", 0); 
			
			
			
			
			
			//lighthouse
			tGO = GameObject.Find("Water_WellWater");
			// Only the water's height is saved. GameObject.Find returns null when no active object
			// has this name, and this line would then throw before any later keys are written.
			PlayerPrefs.SetFloat("Water_WellWater", tGO.transform.position.y);
			
			
			//querries
			PlayerPrefs.SetInt("querryDrillStatus1", Control.querryDrillStatus[1]);
			PlayerPrefs.SetInt("querryDrillStatus2", Control.querryDrillStatus[2]);
			PlayerPrefs.SetInt("querryDrillStatus3", Control.querryDrillStatus[3]);
			PlayerPrefs.SetInt("querryDrillStatus4", Control.querryDrillStatus[4]);
			PlayerPrefs.SetInt("querryDrillStatus5", Control.querryDrillStatus[5]);
			PlayerPrefs.SetInt("querryDrillStatus6", Control.querryDrillStatus[6]);
			PlayerPrefs.SetInt("querryDrillStatus7", Control.querryDrillStatus[7]);
			
			PlayerPrefs.SetInt("querryBridgeStatus1", Control.querryBridgeStatus[1]);
			PlayerPrefs.SetInt("querryBridgeStatus2", Control.querryBridgeStatus[2]);
			PlayerPrefs.SetInt("querryBridgeStatus3", Control.querryBridgeStatus[3]);
			PlayerPrefs.SetInt("querryBridgeStatus4", Control.querryBridgeStatus[4]);
			PlayerPrefs.SetInt("querryBridgeStatus5", Control.querryBridgeStatus[5]);
			
			//orchard
			
			if (Control.orchardCap[1]) PlayerPrefs.SetInt("orchardCap1", 1);
			else PlayerPrefs.SetInt("orchardCap1", 0);
			if (Control.orchardCap[2]) PlayerPrefs.SetInt("orchardCap2", 1);
			else PlayerPrefs.SetInt("orchardCap2", 0);
			if (Control.orchardCap[3]) PlayerPrefs.SetInt("orchardCap3", 1);
			else PlayerPrefs.SetInt("orchardCap3", 0);
			if (Control.orchardCap[4]) PlayerPrefs.SetInt("orchardCap4", 1);
			else PlayerPrefs.SetInt("orchardCap4", 0);
			
			PlayerPrefs.SetInt("orchardMirrorAngle1", Control.orchardMirrorAngle[1]);
			PlayerPrefs.SetInt("orchardMirrorAngle2", Control.orchardMirrorAngle[2]);
			PlayerPrefs.SetInt("orchardMirrorAngle3", Control.orchardMirrorAngle[3]);
			PlayerPrefs.SetInt("orchardMirrorAngle4", Control.orchardMirrorAngle[4]);
			// The key numbers jump from 4 to 11, which is the same gap that Load's mirror loop
			// leaves out.
			PlayerPrefs.SetInt("orchardMirrorAngle11", Control.orchardMirrorAngle[11]);
			PlayerPrefs.SetInt("orchardMirrorAngle12", Control.orchardMirrorAngle[12]);
			PlayerPrefs.SetInt("orchardMirrorAngle13", Control.orchardMirrorAngle[13]);
			PlayerPrefs.SetInt("orchardMirrorAngle14", Control.orchardMirrorAngle[14]);
			PlayerPrefs.SetInt("orchardMirrorAngle15", Control.orchardMirrorAngle[15]);
			PlayerPrefs.SetInt("orchardMirrorAngle16", Control.orchardMirrorAngle[16]);
			PlayerPrefs.SetInt("orchardMirrorAngle17", Control.orchardMirrorAngle[17]);
			PlayerPrefs.SetInt("orchardMirrorAngle18", Control.orchardMirrorAngle[18]);
			PlayerPrefs.SetInt("orchardMirrorAngle19", Control.orchardMirrorAngle[19]);
			
		}

	/// <summary>
	/// Reads back every key that Save writes into the same field, puts the player at the saved
	/// position and angle and the well water at its saved height.
	/// </summary>
	public void Load (){
		// Keys that were never written read back as 0. Loading before any Save therefore puts the
		// player at the origin and sets walkSpeed and turnSpeed to 0.
		Control.player.transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerX"), PlayerPrefs.GetFloat("PlayerY"), PlayerPrefs.GetFloat("PlayerZ"));
		Control.player.transform.eulerAngles = new Vector3(0, PlayerPrefs.GetFloat("PlayerAngle"), 0);
		
		Control.location = PlayerPrefs.GetString("location");
		// Any stored value other than 1, including a missing key, reads as false.
		Control.isFpsShowing = PlayerPrefs.GetInt("isFpsShowing") == 1;
		Control.isColorCorrectionOn = PlayerPrefs.GetInt("isColorCorrectionOn") == 1;
		Control.simpleControls = PlayerPrefs.GetInt("simpleControls") == 1;
		Control.walkSpeed = PlayerPrefs.GetFloat("walkSpeed");
		Control.turnSpeed = PlayerPrefs.GetFloat("turnSpeed");
		Control.displacement = PlayerPrefs.GetInt("displacement");
		Control.ballOrder = PlayerPrefs.GetInt("ballOrder");
		
		// blueCrystal and blueCrystalBase both run from 1 to 5, so one loop restores both.
		for (i = 1;  i < 6 ; i += 1) {
			Control.blueCrystal[i] = PlayerPrefs.GetInt("blueCrystal"+i) == 1;
			Control.blueCrystalBase[i] = PlayerPrefs.GetInt("blueCrystalBase"+i) == 1;
		}
		Control.blueCrystalPicked = PlayerPrefs.GetInt("blueCrystalPicked");
		Control.tramOpen = PlayerPrefs.GetInt("tramOpen") == 1;
		for (i = 1;  i < 25 ; i += 1) Control.redCrystal[i] = PlayerPrefs.GetInt("redCrystal"+i) == 1;
		Control.redCrystalPicked = PlayerPrefs.GetInt("redCrystalPicked");
		Control.TramLocation = PlayerPrefs.GetString("TramLocation");
		
		Control.earthUp = PlayerPrefs.GetInt("earthUp") == 1;
		for (i = 1;  i < 5 ; i += 1) Control.elevatorState[i] = PlayerPrefs.GetInt("elevatorState"+i);
		// Pump valves and wind pumps share indices 1 to 3.
		for (i = 1;  i < 4 ; i += 1) {
			Control.waterPumpValve[i] = PlayerPrefs.GetInt("waterPumpValve"+i) == 1;
			Control.waterPumpWind[i] = PlayerPrefs.GetInt("waterPumpWind"+i) == 1;
		}
		Control.Water_WellValve = PlayerPrefs.GetInt("Water_WellValve") == 1;
		tGO = GameObject.Find("Water_WellWater");
		// Only y is replaced; x and z keep the object's current position in the scene.
		Vector3 water = tGO.transform.position;
		water.y = PlayerPrefs.GetFloat("Water_WellWater");
		tGO.transform.position = water;
		
		// These bounds match Save: drill status 1 to 7, bridge status 1 to 5, and caps 1 to 4.
		for (i = 1;  i < 8 ; i += 1) Control.querryDrillStatus[i] = PlayerPrefs.GetInt("querryDrillStatus"+i);
		for (i = 1;  i < 6 ; i += 1) Control.querryBridgeStatus[i] = PlayerPrefs.GetInt("querryBridgeStatus"+i);
		for (i = 1;  i < 5 ; i += 1) Control.orchardCap[i] = PlayerPrefs.GetInt("orchardCap"+i) == 1;
		for (i = 1;  i < 20 ; i += 1) {
			// mirrors 5 to 10 are not saved
			if (i < 5 || i > 10) Control.orchardMirrorAngle[i] = PlayerPrefs.GetInt("orchardMirrorAngle"+i);
		}
	}

	/// <summary>
	/// materialNumber indexes Querry_SoilMaterials directly, so it must be between 0 and Length - 1.
	/// </summary>
	public void SetDisplacement (int materialNumber){
		// Needs an active object named Querry_Soil. The material is assigned on every call,
		// without checking whether it is already set.
		tGO = GameObject.Find("Querry_Soil");
		tGO.renderer.material = Querry_SoilMaterials[materialNumber];
		
	}
}
