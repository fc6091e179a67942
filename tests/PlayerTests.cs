/*
 * Checks the player's controls by driving the loaded level through text commands and static game
 * state. The checks cover thumb-mode drags that walk, turn and pitch, dpi-sized simple-mode
 * buttons, tapping what the crosshair aims at, and the menu boxes for saving, continuing, jumping,
 * settings and snapshots. Each test loads the level with Level, acts through Do, MoveTo, Menu or
 * direct writes to Control fields, and then reads positions, flags, saved preferences or material
 * values.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	static Transform Player => Control.player.transform;

	/// <summary>
	/// eulerAngles gives values in [0, 360), so this reads the pivot's local x angle as a signed
	/// angle: 340 becomes -20 and 20 stays 20. Abs then works for either direction of drag.
	/// </summary>
	static float Pitch()
	{
		float x = Find("CameraPivot").transform.localRotation.eulerAngles.x;
		return x > 180 ? x - 360 : x;
	}

	[Fact]
	public void ThumbModeWalksTurnsAndPitchesWithinLimits()
	{
		Level();
		// A drag on the left half of the 1024-wide screen walks the player 1 to 2 units along z
		// while x stays at 0.
		Do("drag 200 200 200 400");
		Assert.InRange(Player.position.z, 1, 2);
		Assert.Equal(0, Player.position.x, 2);
		// A 100-pixel sideways drag on the right half turns the player to a yaw of 50 degrees,
		// read after a second of frames.
		Do("drag 520 384 620 384", "wait 1");
		Assert.Equal(50, Player.eulerAngles.y, 1);
		// A 600-pixel vertical drag on the right half pitches the camera pivot by about 20
		// degrees.
		Do("drag 900 100 900 700", "wait 1");
		Assert.InRange(Mathf.Abs(Pitch()), 19, 21);

		Vector3 before = Player.position;
		Control.playerMovmentDisabled = true;
		Do("drag 200 200 200 400");
		// Positions are compared through ToString, which rounds each axis to two decimals, so only
		// a visible move fails the check.
		Assert.Equal(before.ToString(), Player.position.ToString());
		Control.playerMovmentDisabled = false;
		// While the menu flag is up, walking and turning are both ignored: the position and the
		// 50-degree yaw stay as they were.
		Control.isMenuUp = true;
		Do("drag 200 200 200 400", "drag 520 384 620 384", "wait 1");
		Assert.Equal(before.ToString(), Player.position.ToString());
		Assert.Equal(50, Player.eulerAngles.y, 1);
	}

	[Fact]
	public void SimpleModeButtonsAreSizedByDpiAndWalk()
	{
		// Screen.dpi is a shared static, so finally puts it back even if loading throws. The
		// 330-pixel width, read after that reset, shows that the size was fixed at load.
		Screen.dpi = 436;
		try
		{
			Level();
		}
		finally
		{
			Screen.dpi = 218;
		}
		GUITexture forward = Find("ButtonForward").GetComponent<GUITexture>();
		Assert.Equal(330, forward.pixelInset.width);
		Assert.False(forward.enabled);
		Assert.True(Find("ButtonMenu").GetComponent<GUITexture>().enabled);

		// The simple-mode buttons are enabled only once the flag is set and setGUI has run.
		Control.simpleControls = true;
		Control.player.GetComponent<TouchNav>().setGUI();
		Assert.True(forward.enabled);
		// Holding at the first point for a second walks to about z = 1.4, and holding at the
		// second point walks back to about z = 0.
		Do("hold 102 267 1");
		Assert.InRange(Player.position.z, 1.3f, 1.5f);
		Do("hold 102 92 1");
		Assert.InRange(Player.position.z, -0.1f, 0.1f);
	}

	[Fact]
	public void TapOrClickTouchesWhatTheCrosshairAimsAt()
	{
		Level();
		Material icon = Find("Crosshair").renderer.materials[0];
		// Before the turn, neither a right-half tap nor a click at the screen centre (512, 384)
		// picks anything, and the crosshair offset stays at 0.
		Do("tap 700 384", "click 512 384");
		Assert.Equal(0, icon.GetTextureOffset("_MainTex").y);
		Assert.Equal(0, Control.redCrystalPicked + Control.blueCrystalPicked);

		TouchNav.rotationX = Scenes.RingYaw["CrystalRed001"];
		Do("wait 1");
		// Aiming at a crystal moves the crosshair texture offset to 0.5.
		Assert.Equal(0.5f, icon.GetTextureOffset("_MainTex").y);
		// Short 7-pixel drags, in either half and with simple controls on, must not count as taps;
		// only the tap that follows them picks the crystal.
		Do("drag 700 384 707 377", "drag 200 384 207 377");
		Control.simpleControls = true;
		Do("drag 707 377 700 384");
		Control.simpleControls = false;
		Assert.Equal(0, Control.redCrystalPicked);
		Do("tap 700 384");
		Assert.Equal(1, Control.redCrystalPicked);

		TouchNav.rotationX = Scenes.RingYaw["CrystalBlue001"];
		Do("wait 1", "click 512 384");
		Assert.Equal(1, Control.blueCrystalPicked);

		// From (0, 1, -2), a tap must touch neither orchard cap 1 nor water pump valve 2.
		MoveTo(new Vector3(0, 1, -2));
		Do("tap 700 384");
		Assert.False(Control.orchardCap[1] || Control.waterPumpValve[2]);
	}

	[Fact]
	public void MenuButtonSavesAndOpensTheMenuUnlessTheTramMoves()
	{
		Level();
		// While the tram moves, the menu button does nothing: no menu opens and no PlayerX is
		// saved.
		Control.isTramMoving = true;
		OpenMenu();
		Assert.False(Control.isMenuUp);
		Assert.False(PlayerPrefs.HasKey("PlayerX"));

		Control.isTramMoving = false;
		MoveTo(new Vector3(2, 1, 3));
		OpenMenu();
		// Opening the menu saves the position, here z = 3 from the MoveTo just before.
		Assert.Equal(3, PlayerPrefs.GetFloat("PlayerZ"));
		Assert.True(Control.isMenuUp);
		Assert.True(Find("ContinueBox").renderer.enabled);
		Assert.True(Control.menuCamera.enabled);
		Assert.False(Control.mainCamera.enabled);
		Assert.False(Find("ButtonMenu").GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void ContinueClosesTheMenuAndTenTapsJump()
	{
		Level();
		OpenMenu();
		// TBC is made opaque first, so the check that Continue leaves its alpha at 0 shows a real
		// change.
		Find("TBC").renderer.material.SetColor("_Color", new Color(1, 1, 1, 1));
		Menu("ContinueBox");
		Assert.False(Control.isMenuUp || Control.playerMovmentDisabled || Control.menuCamera.enabled);
		Assert.True(Control.mainCamera.enabled);
		Assert.False(Find("ContinueBox").renderer.enabled);
		Assert.Equal(0, Find("TBC").renderer.material.GetColor("_Color").a);
		Assert.True(Find("ButtonMenu").GetComponent<GUITexture>().enabled);

		// The elevator state and the water elevator's height are set away from their reset values,
		// so the jump's return to state 1 and height 0 can be seen.
		Control.elevatorState[1] = 2;
		Find("Water_Elevator").transform.position = new Vector3(0, 10, 0);
		OpenMenu();
		// Nine taps on XonBox leave the player at the start. The tenth jumps to (-15, 5, -35),
		// shows part 1, hides its water and egg, resets both elevators and closes the menu.
		for (int i = 0; i < 9; i++) Menu("XonBox");
		Assert.Equal(Scenes.PlayerStart.ToString(), Player.position.ToString());
		Menu("XonBox");
		Assert.Equal(new Vector3(-15, 5, -35).ToString(), Player.position.ToString());
		Assert.True(Find("Area_Part1").renderer.enabled);
		Assert.False(Find("Water_Part1").renderer.enabled || Find("Egg_Part1").renderer.enabled);
		Assert.Equal(1, Control.elevatorState[1]);
		Assert.Equal(0, Y("Water_Elevator"));
		Assert.Equal(43.75f, Y("Orchard_Elevator"));
		Assert.False(Control.isMenuUp);
	}

	[Fact]
	public void SettingsTickOneBoxOfEachGroup()
	{
		Level();
		OpenMenu();
		Menu("SettingsBox");
		// After the wait the menu camera sits at x = 0, and SettingsBackBox later returns it to
		// -50.
		Do("wait 1");
		Assert.Equal(0, Control.menuCamera.transform.position.x, 2);
		Menu("ArrowsBox");
		Menu("Turn3Box");
		Menu("Walk1Box");
		Menu("Disp3Box");
		Assert.True(Control.simpleControls);
		// A ticked box has texture offset x = 0.25 and an unticked one 0, and ticking one box of a
		// group leaves the others at 0.
		Assert.Equal(0.25f, Tick("ArrowsTickBox").x);
		Assert.Equal(0, Tick("ThumbTickBox").x);
		Assert.Equal(1.25f, Control.turnSpeed);
		Assert.Equal(0.25f, Tick("Turn3TickBox").x);
		Assert.Equal(0, Tick("Turn1TickBox").x);
		Assert.Equal(0.75f, Control.walkSpeed);
		// Disp3Box gives displacement 2. The soil's material must be the very instance at index 2
		// of the saver's list, which the stub's Renderer.material keeps by returning what was
		// assigned.
		Assert.Equal(2, Control.displacement);
		Assert.Same(Find("_Control").GetComponent<GameStateSaver>().Querry_SoilMaterials[2], Find("Querry_Soil").renderer.material);
		Assert.Equal(0.25f, Tick("Disp3TickBox").x);

		// The CC box toggles, so a second tap turns colour correction and the vignette off again
		// and unticks the box.
		Menu("CCBox");
		Assert.True(Control.isColorCorrectionOn && Find("Vignetting").renderer.enabled);
		Menu("CCBox");
		Assert.False(Control.isColorCorrectionOn || Find("Vignetting").renderer.enabled);
		Assert.Equal(0, Tick("CCTickBox").x);
		Menu("FPSBox");
		Assert.True(Control.isFpsShowing && Find("FPStext").guiText.enabled);
		Menu("SettingsBackBox");
		Do("wait 1");
		Assert.Equal(-50, Control.menuCamera.transform.position.x, 2);
	}

	[Fact]
	public void SnapshotWritesANewFileAndBringsTheMenuBack()
	{
		// Screenshots already in the working directory are counted first, so the check expects
		// exactly two more. Every matching file is deleted before the assertions run.
		int before = Directory.GetFiles(".", "Screenshot*.png").Length;
		Level();
		OpenMenu();
		Menu("SnapshotBox");
		Menu("SnapshotBox");
		string[] shots = Directory.GetFiles(".", "Screenshot*.png");
		foreach (string shot in shots) File.Delete(shot);
		Assert.Equal(before + 2, shots.Length);
		Assert.True(Find("ContinueBox").renderer.enabled);
		Assert.True(Control.menuCamera.enabled && Control.isMenuUp);
		Assert.False(Control.mainCamera.enabled);
	}
}
