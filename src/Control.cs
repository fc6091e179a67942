using UnityEngine;

/// <summary>
/// Game manager on "_Control": holds the game's state in static fields, brings a saved game back
/// when the level starts and marks the game solved.
/// </summary>
public class Control : MonoBehaviour {
	public static GameObject player;
	public static Camera mainCamera;
	public static Camera menuCamera;
	public static Camera endCamera;
	
	public static int ballOrder;
	public static int redCrystalPicked;
	public static int blueCrystalPicked;
	public static bool[] redCrystal;
	public static bool[] blueCrystal;
	public static bool[] blueCrystalBase;
	public static int[] elevatorState;
	public static int[] querryDrillStatus;
	public static int[] querryBridgeStatus;
	public static int[] orchardMirrorAngle;
	public static bool[] orchardCap;
	public static bool[] waterPumpValve;
	public static bool[] waterPumpWind;
	public static bool Water_WellValve;
	public static bool earthUp;
	public static bool tramOpen;
	public static string TramLocation;
	public static string location;
	
	public static float walkSpeed;
	public static float turnSpeed;
	public static float displacement;
	public static bool simpleControls;
	public static bool isFpsShowing;
	public static bool isColorCorrectionOn;
	
	public static bool playerMovmentDisabled;
	public static bool isMoving;
	public static bool isMenuUp;
	public static bool isTramMoving;
	public static bool TramTrigger;
	public static bool gameSolved;
	
	public void Awake () {
		ballOrder = 0;
		redCrystalPicked = 0;
		blueCrystalPicked = 0;
		redCrystal = new bool[25];
		blueCrystal = new bool[6];
		blueCrystalBase = new bool[6];
		elevatorState = new int[] {1, 1, 1, 1, 1};
		querryDrillStatus = new int[8];
		querryBridgeStatus = new int[6];
		orchardMirrorAngle = new int[20];
		orchardCap = new bool[5];
		waterPumpValve = new bool[4];
		waterPumpWind = new bool[4];
		Water_WellValve = false;
		earthUp = false;
		tramOpen = false;
		TramLocation = "";
		location = "";
		walkSpeed = 1;
		turnSpeed = 1;
		displacement = 0;
		simpleControls = false;
		isFpsShowing = false;
		isColorCorrectionOn = false;
		playerMovmentDisabled = false;
		isMoving = false;
		isMenuUp = false;
		isTramMoving = false;
		TramTrigger = false;
		gameSolved = false;
		
		player = GameObject.Find("_Player");
		mainCamera = GameObject.Find("_MainCamera").camera;
		menuCamera = GameObject.Find("_MenuCamera").camera;
		endCamera = GameObject.Find("_EndCamera").camera;
		
		// a save exists once the menu has been opened; New game wipes it
		if (PlayerPrefs.HasKey("PlayerX")) GetComponent<GameStateSaver>().Load();
		Check();
	}
	
	/// <summary>
	/// The game is solved once all 24 red crystals are picked, the balls were touched in order and
	/// the four orchard caps are open; it stays solved.
	/// </summary>
	public void Check () {
		if (redCrystalPicked > 23 && ballOrder == 7 && orchardCap[1] && orchardCap[2] && orchardCap[3] && orchardCap[4]) gameSolved = true;
	}
}
