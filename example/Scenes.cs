/*
 * Builds the title scene and the level by creating objects, adding the game's components and
 * filling in their public fields. Commands.Start runs Title, and the level builder runs Level once
 * LevelName loads. Screen points become world points through Seen for a given camera pose. Ring
 * and zone yaws become points around PlayerStart through AtYaw, so a driver can read the same
 * public tables to know where to tap or which way to turn. Shape, Solid, Zone and Interactive each
 * add components to a new object, and Solid and Interactive build on the helper before them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blank placeholder scenes for the scripts: objects, positions, colliders and inspector values.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Commands' level builder compares the loaded name with this, so a load under any other name
	/// builds nothing.
	/// </summary>
	public const string LevelName = "XonEp3";

	// Camera poses that IntroControl reaches: the title at rest (pitch 24 down) and the new-game panel (pitch 0).
	public static readonly Vector3 TitlePose = new Vector3(0, 1.5f, -2), NewGamePose = new Vector3(0.33f, 0.65f, -0.4f);
	/// <summary>
	/// These are screen pixels, with y growing upward. Title places YesBox and NoBox in front of
	/// NewGamePose, and the rest in front of TitlePose pitched 24 down.
	/// </summary>
	public static readonly Dictionary<string, Vector2> TitlePoints = new Dictionary<string, Vector2> {
		{ "NewBox", new Vector2(300, 450) }, { "ContinueBox", new Vector2(300, 350) }, { "ExitBox", new Vector2(300, 250) },
		{ "BTN_Exit", new Vector2(950, 700) }, { "YesBox", new Vector2(400, 300) }, { "NoBox", new Vector2(624, 300) } };

	// Menu.SmoothMove slides the menu camera from x -50 to 0 on SettingsBox and back on SettingsBackBox,
	// so the main page faces x -50 and the settings page x 0.
	public static readonly Vector3 MenuCameraStart = new Vector3(-50, -30, -185);
	/// <summary>
	/// Each box is placed 10 units ahead of MenuCameraStart at pitch 0; its renderer is hidden but
	/// its collider still works.
	/// </summary>
	public static readonly Dictionary<string, Vector2> MenuPoints = new Dictionary<string, Vector2> {
		{ "ContinueBox", new Vector2(512, 600) }, { "SnapshotBox", new Vector2(512, 500) }, { "XonBox", new Vector2(512, 400) },
		{ "SettingsBox", new Vector2(512, 300) }, { "ExitBox", new Vector2(512, 150) } };
	/// <summary>
	/// These boxes are placed as seen from x 0 at the menu camera's y and z. Every box except
	/// SettingsBackBox also gets a tick mark whose name has TickBox in place of Box, so CCBox gets
	/// CCTickBox.
	/// </summary>
	public static readonly Dictionary<string, Vector2> SettingsPoints = new Dictionary<string, Vector2> {
		{ "SettingsBackBox", new Vector2(100, 700) },
		{ "ArrowsBox", new Vector2(300, 600) }, { "ThumbBox", new Vector2(500, 600) },
		{ "Turn1Box", new Vector2(300, 500) }, { "Turn2Box", new Vector2(500, 500) }, { "Turn3Box", new Vector2(700, 500) },
		{ "Walk1Box", new Vector2(300, 400) }, { "Walk2Box", new Vector2(500, 400) }, { "Walk3Box", new Vector2(700, 400) },
		{ "CCBox", new Vector2(300, 300) }, { "FPSBox", new Vector2(500, 300) },
		{ "Disp1Box", new Vector2(300, 200) }, { "Disp2Box", new Vector2(500, 200) }, { "Disp3Box", new Vector2(700, 200) } };

	// TouchNav.Start sizes the buttons (165 px, the menu 80 px) and puts the menu button at the top centre.
	public static readonly Vector2 MenuButton = new Vector2(512, 728);
	/// <summary>
	/// These are the centres of the 165-pixel button rects built in Level. For example, ButtonBack
	/// spans x 20 to 185 and y 10 to 175, so its centre is about (102, 92).
	/// </summary>
	public static readonly Vector2 BackButton = new Vector2(102, 92), ForwardButton = new Vector2(102, 267), RunButton = new Vector2(102, 442);

	// The player starts facing +z; each interactive object stands 2 units away at eye height, at this yaw
	// (a right-half drag of dx pixels turns the player by dx / 2 degrees at turn speed 1).
	public static readonly Vector3 PlayerStart = new Vector3(0, 1, 0);
	/// <summary>
	/// Ring objects sit EyeHeight above PlayerStart, the same height as the camera pivot. Once
	/// faced, each is therefore 2 units straight ahead, inside the 3-unit reach of the crosshair
	/// ray.
	/// </summary>
	public const float EyeHeight = 0.7f, RingRadius = 2;
	/// <summary>
	/// Every name passed to Ring must be a key here, or the lookup throws. The yaws start at 9 and
	/// step by 18, so none is 0.
	/// </summary>
	public static readonly Dictionary<string, float> RingYaw = new Dictionary<string, float> {
		{ "Querry_DrillButton002", 9 }, { "CrystalRed001", 18 }, { "CrystalBlue001", 36 }, { "Water_PumpValve001", 54 }, { "Water_WellValve001", 72 },
		{ "TramCall001", 90 }, { "Water_PumpWindSwitch001", 108 }, { "Querry_DrillButton001", 126 },
		{ "Querry_WalkWayButton001", 144 }, { "Orchard_valve001", 162 }, { "OrchardRoom_Rotator001", 180 },
		{ "Lake_Earth001", 198 }, { "TramCrystalEject001", 216 }, { "Ball001", 234 }, { "Ball002", 252 }, { "Ball003", 270 },
		{ "Ball004", 288 }, { "Ball005", 306 }, { "Ball006", 324 }, { "Ball007", 342 } };
	// Walkable trigger zones (2 x 2 x 2, from y 0 to 2) 6 units from the start, at these yaws.
	public const float ZoneRadius = 6;
	/// <summary>
	/// ZoneAt uses height 0, so each zone's centre is at PlayerStart's y of 1. For example,
	/// Orchard_ElevatorZone at 45 degrees lands near (4.24, 1, 4.24).
	/// </summary>
	public static readonly Dictionary<string, float> ZoneYaw = new Dictionary<string, float> {
		{ "Water_ElevatorZone", 0 }, { "Orchard_ElevatorZone", 45 }, { "Querry_ElevatorZone", 135 }, { "Lake_ElevatorZone", 180 },
		{ "LOD_ToQuerry", 225 }, { "LOD_ToWater", 270 }, { "ENDCube", 315 } };
	// The tram's rail is at x 6, z 0; its floor stands at these heights (the tram starts at Querry).
	public static readonly Vector3 TramRail = new Vector3(6, 0, 0);
	/// <summary>
	/// These are the tram floor heights at each stop, added to TramRail's y; Level gives each stop
	/// a rail trigger.
	/// </summary>
	public static readonly Dictionary<string, float> TramStops = new Dictionary<string, float> {
		{ "Querry", -10 }, { "ControlEndTop", 0 }, { "Orchard", 10 } };

	/// <summary>
	/// Creates the title camera and IntroControl with its references, then a box collider for each
	/// TitlePoints entry at the world point behind that screen pixel.
	/// </summary>
	public static void Title()
	{
		var cam = new GameObject("TitleCamera");
		cam.AddComponent<Camera>();
		var intro = new GameObject("Intro").AddComponent<IntroControl>();
		intro.cameraObject = cam;
		intro.logo = Shape("Logo", new Vector3(0, 3.6f, 4));
		intro.newGame = Shape("NewGamePanel", NewGamePose + new Vector3(0, 0, 2));
		intro.tips = new[] { "Tap the crosshair to use things.", "Drag on the right to look around.", "Open the menu to save." };
		foreach (var (name, p) in TitlePoints)
		{
			// The new-game boxes are smaller and sit 1.5 units from their camera pose; the title
			// boxes are larger and 4 units away.
			bool newGame = name == "YesBox" || name == "NoBox";
			Solid(name, newGame ? Seen(NewGamePose, 0, p, 1.5f) : Seen(TitlePose, 24, p, 4), Vector3.one * (newGame ? 0.15f : 0.4f));
		}
		Shape("DarkBG", new Vector3(0, 1.5f, -1), false);
		Shape("HourClock", new Vector3(0, 1.5f, -1), false);
		Shape("TipText", new Vector3(0, 1.2f, -1), false).AddComponent<TextMesh>();
	}

	/// <summary>
	/// Builds the manager, player, cameras, menu, tram, ring of interactive objects and trigger
	/// zones, and wires each script's public fields to the objects it drives.
	/// </summary>
	public static void Level()
	{
		// The stand-in's CharacterController does not collide, so there is no ground to stand on.
		Physics.gravity = Vector3.zero;

		var control = new GameObject("_Control");
		control.AddComponent<Control>();
		control.AddComponent<GameStateSaver>().Querry_SoilMaterials = new[] { new Material(), new Material(), new Material() };
		var lod = control.AddComponent<myLOD>();
		// Each group gets two parts 5 apart in z, and the groups are 15 apart in x. For example,
		// Group("Water_Part", 1) puts Water_Part1 at (-25, 0, 40) and Water_Part2 at (-25, 0, 45).
		GameObject[] Group(string name, int i) => new[] { Shape(name + "1", new Vector3(-40 + 15 * i, 0, 40)), Shape(name + "2", new Vector3(-40 + 15 * i, 0, 45)) };
		lod.area = Group("Area_Part", 0);
		lod.water = Group("Water_Part", 1);
		lod.querry = Group("Querry_Part", 2);
		lod.orchard = Group("Orchard_Part", 3);
		lod.orchardroom = Group("OrchardRoom_Part", 4);
		lod.egg = Group("Egg_Part", 5);

		// The player, its view and its touch buttons.
		var player = new GameObject("_Player");
		// Only the tag is set here; Control finds this object by its name, _Player.
		player.tag = "Player";
		player.transform.position = PlayerStart;
		player.AddComponent<CharacterController>();
		var nav = player.AddComponent<TouchNav>();
		player.AddComponent<PCinteract>();
		var pivot = Child("CameraPivot", player, new Vector3(0, EyeHeight, 0));
		var mainCamera = Child("_MainCamera", pivot, Vector3.zero);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraShot>();
		nav.cameraPivot = pivot.transform;
		nav.icon = Shape("Crosshair", mainCamera.transform.position + new Vector3(0, 0, 0.3f), true, mainCamera);
		nav.buttonBack = Button("ButtonBack", 20, 10);
		nav.buttonForward = Button("ButtonForward", 20, 185);
		nav.buttonRun = Button("ButtonRun", 20, 360);
		nav.buttonSnapshot = Button("ButtonSnapshot", 849, 0);
		nav.buttonMenu = Button("ButtonMenu", 0, 0);

		// Ambient sound: the mixer follows the player and samples the ground box below it.
		var mixer = Child("SoundMixer", player, Vector3.zero).AddComponent<SoundMixer>();
		mixer.soundMapObject = Child("SoundMap", mixer.gameObject, Vector3.zero);
		for (int i = 0; i < 6; i++) mixer.soundMapObject.AddComponent<AudioSource>();
		// The ground box spans y -1.5 to -1.0, below the player at y 1, and covers x -8 to 4 and z
		// -6 to 6.
		var ground = Solid("SoundGround", new Vector3(-2, -1.25f, 0), new Vector3(12, 0.5f, 12));
		ground.layer = 8;
		ground.renderer.material.SetTexture("_SoundMap1", Map(new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 1, 1)));
		ground.renderer.material.SetTexture("_SoundMap2", Map(new Color(0, 0, 1, 1), new Color(1, 1, 0, 1), new Color(0, 1, 1, 1), new Color(1, 0, 0, 1)));

		// Cameras and the menu.
		var menuCamera = new GameObject("_MenuCamera");
		menuCamera.transform.position = MenuCameraStart;
		menuCamera.AddComponent<Camera>().enabled = false;
		menuCamera.AddComponent<Menu>();
		var endCamera = new GameObject("_EndCamera");
		endCamera.transform.position = new Vector3(-20, -19, -86);
		endCamera.AddComponent<Camera>().enabled = false;
		var menu = new GameObject("_Menu");
		foreach (var (name, p) in MenuPoints)
			Solid(name, Seen(MenuCameraStart, 0, p, 10), new Vector3(1.2f, 0.9f, 0.2f), menu).renderer.enabled = false;
		foreach (var (name, p) in SettingsPoints)
		{
			// The settings boxes are placed for a camera at x 0, the settings page, while the menu
			// boxes use x -50.
			Vector3 at = Seen(new Vector3(0, MenuCameraStart.y, MenuCameraStart.z), 0, p, 10);
			Solid(name, at, new Vector3(1.2f, 0.9f, 0.2f), menu).renderer.enabled = false;
			if (name != "SettingsBackBox") Shape(name.Replace("Box", "TickBox"), at + new Vector3(0.9f, 0, 0), false, menu);
		}

		var fps = new GameObject("FPStext");
		fps.AddComponent<GUIText>().enabled = false;
		fps.AddComponent<ShowFPS>();
		Shape("Vignetting", Vector3.zero, false);
		Shape("Sky", new Vector3(0, 100, 0));
		Shape("Querry_Soil", new Vector3(12, -1, -12));
		var tbc = Shape("TBC", new Vector3(-20, -19, -84));

		// The tram rides its rail (its local +y) between three stops; the player boards at ControlEndTop.
		// A thin floor and thin rail triggers: the tram stops within 0.06 of a stop's height.
		var tram = Solid("Tram", TramRail + new Vector3(0, TramStops["Querry"], 0), new Vector3(3, 0.1f, 3));
		tram.tag = "Tram";
		// The collider is 0.1 thick and centred 0.05 down, so it reaches from 0.1 below the tram's
		// position up to it, and its top face is the floor height.
		tram.GetComponent<BoxCollider>().center = new Vector3(0, -0.05f, 0);
		// The zone is a child of the tram. It is 2.6 by 2.6, inside the 3 by 3 floor, and spans
		// 0.25 to 2.25 above it.
		Zone("TramZone", tram.transform.position + new Vector3(0, 1.25f, 0), new Vector3(2.6f, 2, 2.6f), tram).AddComponent<TramTrigger>();
		string[] stops = { "Querry", "ControlEndTop", "Orchard" };
		for (int i = 0; i < 2; i++)
		{
			// Arrow i = 0 is TramArrow001, the forward arrow at +0.6 z; i = 1 is TramArrow002, the
			// back arrow at -0.6 z. TramCall looks up TramArrow001 by name to run Drive.
			var arrow = Interactive("TramArrow00" + (i + 1), tram.transform.position + new Vector3(1.5f, 1.7f, i == 0 ? 0.6f : -0.6f), tram).AddComponent<TramArrow>();
			arrow.forward = i == 0;
			arrow.stops = stops;
			// Drive moves the tram by speed times deltaTime each frame, so the tram travels 2
			// units per second.
			arrow.speed = 2;
		}
		// TramPusher pushes its own rigidbody along its local y, beside the rail.
		var pusher = new GameObject("TramPusher");
		pusher.transform.position = TramRail + new Vector3(3, 0, 0);
		pusher.AddComponent<Rigidbody>();
		pusher.AddComponent<TramPusher>();
		foreach (var (stop, y) in TramStops)
		{
			// The 0.02-thick trigger spans 0.06 to 0.04 below the stop height. The tram collider
			// spans from 0.1 below the tram's position up to it, so the two overlap while the tram
			// is within 0.06 of the stop.
			var rail = Zone("TramRail_" + stop, TramRail + new Vector3(0, y - 0.05f, 0), new Vector3(0.5f, 0.02f, 0.5f)).AddComponent<TramRailTrigger>();
			rail.relesePlayer = stop != "ControlEndTop";
			rail.stop = stop;
		}

		// Interactive objects in a ring around the start, 18 degrees apart; none straight ahead.
		Ring("CrystalRed001").AddComponent<CrystalRed>().crystalNumber = 1;
		Ring("CrystalBlue001").AddComponent<CrystalBlue>().crystalNumber = 1;
		Ring("Water_PumpValve001").AddComponent<Water_PumpValve>().valveNumber = 2;
		var well = Ring("Water_WellValve001").AddComponent<Water_WellValve>();
		// Water_WellValve finds Water_WellWater by name and moves it between these y values over
		// moveTime seconds; the water starts at yStart.
		well.yStart = -2;
		well.yEnd = 0;
		well.moveTime = 2;
		Shape("Water_WellWater", new Vector3(-12, well.yStart, 12));
		// While the tram is still and Control.TramLocation is not ControlEndTop, a touch drives
		// the tram along its rail toward this button.
		Ring("TramCall001").AddComponent<TramCall>().stop = "ControlEndTop";
		Ring("Water_PumpWindSwitch001").AddComponent<Water_PumpWindSwitch>().switchNumber = 2;
		// The tram leaves Querry forward once drills 6 and 7 are down.
		for (int i = 1; i <= 2; i++)
		{
			var drill = Ring("Querry_DrillButton00" + i).AddComponent<Querry_DrillButton>();
			drill.drillNumber = 5 + i;
			drill.moveTime = 2;
			drill.pose1 = new Vector3(8 + 4 * i, 3, 12);
			drill.pose2 = new Vector3(8 + 4 * i, 0.5f, 12);
			drill.drillObject = Shape("Querry_Drill00" + i, drill.pose1);
			drill.drillObject.AddComponent<AudioSource>();
			drill.collisionObject = Solid("Querry_DrillBlock00" + i, new Vector3(8 + 4 * i, 1, 15), new Vector3(2, 2, 0.5f));
		}
		var walkway = Ring("Querry_WalkWayButton001").AddComponent<Querry_WalkWayButton>();
		walkway.bridgeNumber = 1;
		// The three poses are 3 units apart in z along x -12, y 2, and the walkway starts at
		// pose1.
		walkway.numberOfPoses = 3;
		walkway.moveTime = 1.5f;
		walkway.pose1 = new Vector3(-12, 2, -12);
		walkway.pose2 = new Vector3(-12, 2, -9);
		walkway.pose3 = new Vector3(-12, 2, -6);
		walkway.bridgeObject = Shape("Querry_WalkWay001", walkway.pose1);
		var valve = Ring("Orchard_valve001").AddComponent<Orchard_valve>();
		valve.valveNumber = 1;
		valve.capObject1 = Shape("Orchard_Cap1", new Vector3(-14, 1, 14));
		valve.capObject2 = Shape("Orchard_Cap2", new Vector3(-14, 1, 16));
		valve.capObject3 = Shape("Orchard_Cap3", new Vector3(-14, 1, 18));
		var mirror = Ring("OrchardRoom_Rotator001").AddComponent<OrchardRoom_Rotator>();
		mirror.mirrorNumber = 1;
		mirror.initialAngle = 1;
		mirror.mirrorObject = Shape("OrchardRoom_Mirror001", new Vector3(14, 1, -14));
		var earth = Ring("Lake_Earth001").AddComponent<Lake_Earth>();
		earth.elevator = Shape("Lake_EarthBlock", new Vector3(-16, -2, 0));
		earth.offset = 2;
		earth.moveTime = 2;
		Ring("TramCrystalEject001").AddComponent<TramCrystalEject>();
		var door = Shape("WallsDoor", Vector3.zero);
		new GameObject("WallsDoorSound").AddComponent<AudioSource>();
		for (int i = 1; i <= 7; i++)
		{
			var ball = Ring("Ball00" + i);
			var script = ball.AddComponent<Ball>();
			// Ball numbers run from 1 to 7, and Control.Check needs ballOrder to reach 7.
			script.ballNumber = i;
			script.ballIndicatorObject = Shape("BallIndicator" + i, ball.transform.position + new Vector3(0, 0.4f, 0));
			script.door = door;
		}

		// Trigger zones the player can walk into, and the base that catches a fall.
		var water = Zone("Water_ElevatorZone", ZoneAt("Water_ElevatorZone"), Vector3.one * 2).AddComponent<Water_ElevatorTrigger>();
		water.elevatorNumber = 1;
		water.elevator = Shape("Water_Elevator", Vector3.zero);
		water.yStart = 0;
		water.yEnd = 10;
		water.moveTime = 2;
		var orchard = Zone("Orchard_ElevatorZone", ZoneAt("Orchard_ElevatorZone"), Vector3.one * 2).AddComponent<ElevatorTrigger>();
		orchard.elevatorNumber = 2;
		orchard.elevator = Shape("Orchard_Elevator", new Vector3(0, 43.75f, 0));
		orchard.yStart = 43.75f;
		orchard.yEnd = 53.75f;
		orchard.moveTime = 2;
		var stages = Zone("Querry_ElevatorZone", ZoneAt("Querry_ElevatorZone"), Vector3.one * 2).AddComponent<ElevatorTrigger3Stages>();
		stages.elevatorNumber = 3;
		stages.elevator = Shape("Querry_Elevator", new Vector3(16, 0, -6));
		stages.yStart = 0;
		stages.yMiddle = 5;
		stages.yEnd = 10;
		stages.moveTime = 2;
		var lake = Zone("Lake_ElevatorZone", ZoneAt("Lake_ElevatorZone"), Vector3.one * 2).AddComponent<Lake_ElevatorTrigger>();
		lake.elevatorNumber = 4;
		lake.elevator = Shape("Lake_Elevator", new Vector3(-16, 0, -6));
		lake.yStart = 0;
		lake.yEnd = 6;
		lake.moveTime = 2;
		// The group strings match the lowercase names of myLOD's group fields.
		var toQuerry = Zone("LOD_ToQuerry", ZoneAt("LOD_ToQuerry"), Vector3.one * 2).AddComponent<LODtrigger>();
		toQuerry.groupToHide = "water";
		toQuerry.groupToShow = "querry";
		toQuerry.newLoaction = "Querry";
		var toWater = Zone("LOD_ToWater", ZoneAt("LOD_ToWater"), Vector3.one * 2).AddComponent<LODtrigger>();
		toWater.groupToHide = "querry";
		toWater.groupToShow = "water";
		toWater.newLoaction = "Water";
		Zone("ENDCube", ZoneAt("ENDCube"), Vector3.one * 2).AddComponent<ENDCubeTrigger>().TBC = tbc;
		// The base spans y -65 to -55 over 400 by 400 units.
		Zone("WorldBase", new Vector3(0, -60, 0), new Vector3(400, 10, 400)).AddComponent<WorldBase>().area = true;
	}

	// The world point seen at screen point p, distance units ahead of a camera at eye with that pitch.
	static Vector3 Seen(Vector3 eye, float pitch, Vector2 p, float distance)
	{
		// k turns a pixel offset from the screen centre into a slope, with half the screen height
		// mapping to tan 30 degrees, a 60-degree vertical view. The direction has z 1, so distance
		// is measured along the view axis rather than along the ray. For example, the screen
		// centre at pitch 0 and distance 4 from TitlePose gives (0, 1.5, 2).
		float k = System.MathF.Tan(System.MathF.PI / 6) / (Screen.height / 2f);
		return eye + Quaternion.Euler(pitch, 0, 0) * new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 1) * distance;
	}

	static Vector3 AtYaw(float yaw, float radius, float height)
	{
		// Yaw is in degrees, turning from +z toward +x; for example, AtYaw(90, 2, 0.7) gives (2,
		// 1.7, 0).
		float a = yaw * System.MathF.PI / 180;
		return PlayerStart + new Vector3(radius * System.MathF.Sin(a), height, radius * System.MathF.Cos(a));
	}

	static Vector3 ZoneAt(string name) => AtYaw(ZoneYaw[name], ZoneRadius, 0);

	static GameObject Child(string name, GameObject parent, Vector3 local)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	// An object with a renderer only.
	static GameObject Shape(string name, Vector3 at, bool shown = true, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.position = at;
		if (parent != null) go.transform.parent = parent.transform;
		go.AddComponent<Renderer>().enabled = shown;
		return go;
	}

	// A renderer with a solid box collider.
	static GameObject Solid(string name, Vector3 at, Vector3 size, GameObject parent = null)
	{
		var go = Shape(name, at, true, parent);
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	// A trigger box with a sound source and no renderer.
	static GameObject Zone(string name, Vector3 at, Vector3 size, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.position = at;
		if (parent != null) go.transform.parent = parent.transform;
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Interactive(string name, Vector3 at, GameObject parent = null)
	{
		var go = Solid(name, at, Vector3.one * 0.25f, parent);
		// TouchNav's crosshair ray sends Touched only to objects tagged Interactive, and only
		// within 3 units.
		go.tag = "Interactive";
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Ring(string name) => Interactive(name, AtYaw(RingYaw[name], RingRadius, EyeHeight));

	static GUITexture Button(string name, float x, float y)
	{
		var button = new GameObject(name).AddComponent<GUITexture>();
		// pixelInset places a 165 by 165 rect with its corner at pixel (x, y).
		button.pixelInset = new Rect(x, y, 165, 165);
		return button;
	}

	// A 2 x 2 sound map: bottom-left, bottom-right, top-left, top-right.
	static Texture2D Map(Color a, Color b, Color c, Color d)
	{
		var map = new Texture2D(2, 2);
		map.SetPixel(0, 0, a);
		map.SetPixel(1, 0, b);
		map.SetPixel(0, 1, c);
		map.SetPixel(1, 1, d);
		return map;
	}
}
