/*
 * Tests the tram: calling it, riding it with the player attached, the arrow rules that refuse
 * forward moves, opening it, and the pusher. Board places the player 1 unit above the tram, and
 * Arrow turns the view toward an arrow and taps the screen. Lit reads the arrow texture's vertical
 * offset, which tells whether the arrow is lit.
 */
using UnityEngine;
using Xunit;

public class TramTests : GameTest
{
	static Transform Tram => Find("Tram").transform;

	/// <summary>
	/// Standing 1 unit above the tram also sets the tram trigger.
	/// </summary>
	static void Board() => MoveTo(Tram.position + new Vector3(0, 1, 0));

	// From the middle of the tram the forward arrow is at yaw 68, the back one at 112.
	static void Arrow(bool forward)
	{
		TouchNav.rotationX = forward ? 68 : 112;
		Do("wait 1", "tap 700 384");
	}

	static float Lit(string arrow) => Find(arrow).renderer.material.GetTextureOffset("_MainTex").y;

	[Fact]
	public void CalledTramComesAndStopsAtTheRailTrigger()
	{
		Level();
		Touch("TramCall001");
		Assert.True(Control.isTramMoving);
		Assert.Equal("ControlEndTop", Control.TramLocation);
		Do("wait 6");
		Assert.False(Control.isTramMoving);
		Assert.Equal(Scenes.TramStops["ControlEndTop"], Tram.position.y, 1);
		Touch("TramCall001");
		Assert.False(Control.isTramMoving);
	}

	[Fact]
	public void RideCarriesThePlayerAndReleasesItWhereTheTriggerSays()
	{
		Level();
		// Setting drill statuses 6 and 7 meets the condition for moving forward from Querry.
		Control.querryDrillStatus[6] = Control.querryDrillStatus[7] = 1;
		Board();
		Assert.True(Control.TramTrigger);
		Assert.Equal(0.25f, Lit("TramArrow001"));
		Arrow(true);
		Assert.True(Control.isTramMoving && Control.playerMovmentDisabled);
		// While riding, the player is a child of the tram, so it moves with it.
		Assert.Same(Tram, Control.player.transform.parent);
		Do("wait 6");
		Assert.False(Control.isTramMoving);
		Assert.Equal("ControlEndTop", Control.TramLocation);
		Assert.Equal(Tram.position.y + 1, Control.player.transform.position.y, 2);
		// At the far stop the player stays attached and frozen; only the return to Querry releases
		// them.
		Assert.True(Control.playerMovmentDisabled && Control.TramTrigger);

		Arrow(false);
		Do("wait 6");
		Assert.Equal(Scenes.TramStops["Querry"], Tram.position.y, 1);
		Assert.False(Control.playerMovmentDisabled || Control.TramTrigger);
		Leave();
		Assert.Null(Control.player.transform.parent);
	}

	[Fact]
	public void ForwardIsRefusedAtQuerryAndBeforeTheGameIsSolved()
	{
		Level();
		Board();
		Arrow(true);
		// Before the drills are set, neither arrow starts the tram.
		Arrow(false);
		Assert.False(Control.isTramMoving);

		Control.querryDrillStatus[6] = Control.querryDrillStatus[7] = 1;
		Arrow(true);
		Do("wait 6");
		// The forward arrow is dark at ControlEndTop, and a forward tap there stays refused until
		// gameSolved is set.
		Assert.Equal(0, Lit("TramArrow001"));
		Arrow(true);
		Assert.False(Control.isTramMoving);
		Control.gameSolved = true;
		Arrow(true);
		Assert.True(Control.isTramMoving);
	}

	[Fact]
	public void EjectOpensTheTramOnce()
	{
		Level();
		Touch("TramCrystalEject001");
		Assert.True(Control.tramOpen);
		OpenMenu();
		Assert.Equal(1, PlayerPrefs.GetInt("tramOpen"));
	}

	[Fact]
	public void PusherPushesAlongItsOwnYAxis()
	{
		Level();
		Transform pusher = Find("TramPusher").transform;
		// Euler(90, 0, 0) turns the pusher's local Y onto world +z, so it must travel in z while y
		// stays fixed.
		pusher.rotation = Quaternion.Euler(90, 0, 0);
		pusher.rigidbody.velocity = Vector3.zero;
		Vector3 start = pusher.position;
		Do("wait 1");
		Assert.InRange(pusher.position.z - start.z, 5, 15);
		Assert.Equal(start.y, pusher.position.y, 3);
	}
}
