/*
 * Tests the title scene and its menus: the intro animation, the new-game panel with its yes and no
 * buttons, continuing a saved game, and every way to quit. Taps are aimed through At on the named
 * points in Scenes.TitlePoints, and waits of 4.5 give the intro time to finish before any tap.
 * Saving goes through OpenMenu, and Commands.Start brings the game back to the title so the save
 * can be continued.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	static Transform Camera => Find("TitleCamera").transform;

	[Fact]
	public void IntroLightsTheLogoThenLowersTheCamera()
	{
		Do("wait 1");
		// Sampled at one second, when the emissive value is about halfway to its final 2.
		float half = Find("Logo").renderer.material.GetColor("_Emissive").r;
		Assert.InRange(half, 0.9f, 1.1f);
		Assert.Equal(3, Camera.position.y, 2);
		Do("wait 3.5");
		Assert.Equal(2, Find("Logo").renderer.material.GetColor("_Emissive").r, 2);
		Assert.Equal(24, Camera.eulerAngles.x, 1);
		Assert.Equal(1.5f, Camera.position.y, 2);
	}

	[Fact]
	public void NewGamePanelComesAndGoesAndYesWipesTheSave()
	{
		PlayerPrefs.SetInt("redCrystalPicked", 5);
		PlayerPrefs.SetFloat("PlayerX", 9);
		// The NewBox is held for 0.3 s, so the camera is caught partway between the title pose and
		// the new-game pose.
		Do("wait 4.5", "hold " + At(Scenes.TitlePoints["NewBox"]) + " 0.3");
		Assert.InRange(Camera.position.z, -1.85f, -1.7f);
		Do("wait 2");
		Material panel = Find("NewGamePanel").renderer.material;
		Assert.InRange(panel.GetColor("_Color").a, 1, 1.02f);
		Assert.Equal(Scenes.NewGamePose.z, Camera.position.z, 2);
		// No fades the panel out and brings the camera back to the title pose.
		Do("tap " + At(Scenes.TitlePoints["NoBox"]), "wait 2");
		Assert.InRange(panel.GetColor("_Color").a, -0.02f, 0);
		Assert.Equal(Scenes.TitlePose.z, Camera.position.z, 2);

		Do("tap " + At(Scenes.TitlePoints["NewBox"]), "wait 2");
		GameObject dark = Find("DarkBG"), clock = Find("HourClock"), tip = Find("TipText");
		string[] tips = Find("Intro").GetComponent<IntroControl>().tips;
		Do("tap " + At(Scenes.TitlePoints["YesBox"]));
		Assert.NotNull(Find("_Control"));
		// Yes deletes the saved keys and zeroes the counters, so the 5 stored before the test is
		// gone.
		Assert.False(PlayerPrefs.HasKey("redCrystalPicked"));
		Assert.Equal(0, Control.redCrystalPicked);
		Assert.Equal(Scenes.PlayerStart.x, Control.player.transform.position.x);
		Assert.True(dark.renderer.enabled && clock.renderer.enabled && tip.renderer.enabled);
		Assert.Contains(tip.GetComponent<TextMesh>().text, tips);
	}

	[Fact]
	public void ContinueBringsTheSavedGameBack()
	{
		Level();
		Control.player.transform.position = new Vector3(1, 2, 3);
		// The view yaw set here is saved and comes back as the player's y rotation of 90.
		TouchNav.rotationX = 90;
		Do("wait 1");
		Control.redCrystal[1] = true;
		Control.redCrystalPicked = 1;
		Control.elevatorState[1] = 2;
		Control.elevatorState[3] = 4;
		Control.orchardCap[1] = true;
		Control.querryDrillStatus[6] = 1;
		Control.querryBridgeStatus[1] = 2;
		Control.earthUp = true;
		Control.ballOrder = 7;
		Control.walkSpeed = 1.25f;
		Control.simpleControls = true;
		Control.TramLocation = "Orchard";
		// Opening the menu writes the state above to PlayerPrefs, and the Continue below reads it
		// back.
		OpenMenu();

		Commands.Start();
		GameObject tip = Find("TipText");
		Do("wait 4.5", "tap " + At(Scenes.TitlePoints["ContinueBox"]));
		Assert.True(tip.renderer.enabled);
		Assert.False(string.IsNullOrEmpty(tip.GetComponent<TextMesh>().text));
		// The saved y of 2 comes back as 2.5.
		Assert.Equal(new Vector3(1, 2.5f, 3).ToString(), Control.player.transform.position.ToString());
		Assert.Equal(90, Control.player.transform.eulerAngles.y, 2);
		Assert.True(Control.redCrystal[1]);
		Assert.Equal(1, Control.redCrystalPicked);
		Assert.Equal(4, Control.elevatorState[3]);
		// each piece stands where its saved value says
		Assert.False(Find("CrystalRed001").renderer.enabled);
		Assert.Equal("Untagged", Find("CrystalRed001").tag);
		Assert.Equal(10, Y("Water_Elevator"), 2);
		Assert.Equal(5, Y("Querry_Elevator"), 2);
		Assert.Equal(-13.55f, Find("Orchard_Cap1").transform.position.x, 2);
		Assert.Equal(0.5f, Y("Querry_Drill001"), 2);
		Assert.False(Find("Querry_DrillBlock001").collider.enabled);
		Assert.Equal(-6, Find("Querry_WalkWay001").transform.position.z, 2);
		Assert.Equal(0, Y("Lake_EarthBlock"), 2);
		// 1 / 1.28 is about 0.78, the same lit colour the ball test expects after the door opens.
		Assert.Equal(1 / 1.28f, Find("BallIndicator7").renderer.material.GetColor("_Color").r, 2);
		Assert.Equal(34, Find("WallsDoor").transform.position.z, 2);
		Assert.Equal(Y("TramRail_Orchard"), Y("Tram"), 2);
		Assert.Equal(1.25f, Control.walkSpeed);
		Assert.True(Control.simpleControls);
		Assert.True(Find("ButtonForward").GetComponent<GUITexture>().enabled);
		Assert.Equal("Orchard", Control.TramLocation);
	}

	[Fact]
	public void ExitBoxesAndKeysQuit()
	{
		Do("wait 4.5", "tap " + At(Scenes.TitlePoints["ExitBox"]));
		Assert.True(Host.quitRequested);
		Commands.Start();
		Do("key Escape");
		Assert.True(Host.quitRequested);
		Commands.Start();
		Level();
		OpenMenu();
		// Opening the menu alone must not quit; only its ExitBox does.
		Assert.False(Host.quitRequested);
		Menu("ExitBox");
		Assert.True(Host.quitRequested);
	}
}
