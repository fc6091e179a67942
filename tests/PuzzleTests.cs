/*
 * Exercises the puzzle logic through the shared static state on Control: each test loads a level,
 * drives scene objects by touching or entering them and advancing time with wait commands, then
 * checks both the Control fields and the objects' renderers, tags, audio and transforms. Several
 * tests repeat a touch while a move is still running, to show that the second touch does not start
 * a second step. Tests also write Control fields directly to set up preconditions such as crystal
 * counts or a busy flag.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	[Fact]
	public void CrystalsArePickedOnce()
	{
		Level();
		Touch("CrystalRed001");
		Touch("CrystalRed001");
		Touch("CrystalBlue001");
		// Clearing the pick flag and restoring the tag lets the blue crystal be picked a second
		// time.
		Control.blueCrystal[1] = false;
		Find("CrystalBlue001").tag = "Interactive";
		Touch("CrystalBlue001");
		// The Touched message is sent after the tag is already gone, so only the pick flag stops a
		// third count, and the count stays at 2.
		Find("CrystalBlue001").SendMessage("Touched");
		Assert.Equal(1, Control.redCrystalPicked);
		Assert.True(Control.redCrystal[1]);
		Assert.False(Find("CrystalRed001").renderer.enabled);
		Assert.Equal("Untagged", Find("CrystalRed001").tag);
		Assert.Equal(2, Control.blueCrystalPicked);
		Assert.True(Find("CrystalBlue001").audio.isPlaying);
		Assert.Equal("Untagged", Find("CrystalBlue001").tag);
	}

	[Fact]
	public void BallsInOrderOpenTheVaultAndAWrongBallResets()
	{
		Level();
		// Ball003 out of order resets the sequence, so ballOrder reads 0 rather than 1.
		Touch("Ball001");
		Touch("Ball003");
		Assert.Equal(0, Control.ballOrder);
		Do("wait 1");
		Assert.Equal(0, Find("BallIndicator1").renderer.material.GetColor("_Color").r);

		// Loop builds the names Ball001 to Ball007 and touches them in order.
		for (int i = 1; i <= 7; i++) Touch("Ball00" + i);
		Assert.Equal(7, Control.ballOrder);
		Assert.True(Find("WallsDoorSound").audio.isPlaying);
		Do("wait 8");
		// The lit indicator colour is checked over a range, and it agrees with the 1 / 1.28 value
		// that TitleTests expects after a reload.
		Assert.InRange(Find("BallIndicator7").renderer.material.GetColor("_Color").r, 0.75f, 0.8f);
		Assert.Equal(34, Find("WallsDoor").transform.position.z, 2);
	}

	[Fact]
	public void OrchardValveOpensOnceAndMirrorsTurnAndWrap()
	{
		Level();
		Vector3 cap = Find("Orchard_Cap3").transform.position;
		Touch("Orchard_valve001");
		Do("wait 3");
		// The second touch must not close the valve again: the cap moves only once, by -0.9 on x.
		Touch("Orchard_valve001");
		Do("wait 3");
		Assert.True(Control.orchardCap[1]);
		Assert.Equal((cap + new Vector3(-0.9f, 0, 0)).ToString(), Find("Orchard_Cap3").transform.position.ToString());

		Transform mirror = Find("OrchardRoom_Mirror001").transform;
		Assert.Equal(30, mirror.eulerAngles.y, 1);
		Touch("OrchardRoom_Rotator001");
		// The index reads 0 while the mirror turns and takes its new value only when the turn
		// ends. Index 2 shows 90° and index 1 shows 30°.
		Assert.Equal(0, Control.orchardMirrorAngle[1]);
		Do("wait 1.1");
		Assert.Equal(2, Control.orchardMirrorAngle[1]);
		Assert.Equal(90, mirror.eulerAngles.y, 1);
		// Starting at 6, one turn must wrap to 1 rather than go on to 7.
		Control.orchardMirrorAngle[1] = 6;
		Touch("OrchardRoom_Rotator001");
		Do("wait 1.1");
		Assert.Equal(1, Control.orchardMirrorAngle[1]);
		Assert.Equal(30, mirror.eulerAngles.y, 1);
	}

	[Fact]
	public void GameIsSolvedOnlyWhenEveryPartHolds()
	{
		Level();
		Control check = Find("_Control").GetComponent<Control>();
		Control.redCrystalPicked = 24;
		Control.ballOrder = 7;
		// Caps 1 to 3 only, so the first check must fail until cap 4 is also set.
		Control.orchardCap[1] = Control.orchardCap[2] = Control.orchardCap[3] = true;
		check.Check();
		Assert.False(Control.gameSolved);
		Control.orchardCap[4] = true;
		Control.redCrystalPicked = 23;
		check.Check();
		Assert.False(Control.gameSolved);
		Control.redCrystalPicked = 24;
		Control.ballOrder = 6;
		check.Check();
		Assert.False(Control.gameSolved);
		Control.ballOrder = 7;
		check.Check();
		Assert.True(Control.gameSolved);
		// Once solved, the flag stays set even when a condition later fails.
		Control.ballOrder = 0;
		check.Check();
		Assert.True(Control.gameSolved);
	}

	[Fact]
	public void DrillMovesBothWaysWithItsCollider()
	{
		Level();
		Collider block = Find("Querry_DrillBlock001").collider;
		Touch("Querry_DrillButton001");
		Assert.Equal(1, Control.querryDrillStatus[6]);
		// A second press while the drill is moving leaves the status at 1 instead of toggling it
		// back.
		Touch("Querry_DrillButton001");
		Assert.Equal(1, Control.querryDrillStatus[6]);
		Do("wait 2");
		Assert.Equal(0.5f, Find("Querry_Drill001").transform.localPosition.y, 2);
		// The block's collider is turned off while the drill is down and turned back on when it
		// rises.
		Assert.False(block.enabled);
		Touch("Querry_DrillButton001");
		Do("wait 2.1");
		Assert.Equal(0, Control.querryDrillStatus[6]);
		Assert.Equal(3, Find("Querry_Drill001").transform.localPosition.y, 2);
		Assert.True(block.enabled);
	}

	[Fact]
	public void WalkwayStepsThroughItsPosesAndWraps()
	{
		Level();
		Transform bridge = Find("Querry_WalkWay001").transform;
		// Expected z per step: status 1 at -9, 2 at -6, then wrapping to 0 at -12.
		float[] z = { -9, -6, -12 };
		for (int i = 0; i < 3; i++)
		{
			Touch("Querry_WalkWayButton001");
			// A double press must advance the walkway only one pose.
			Touch("Querry_WalkWayButton001");
			Do("wait 1.5");
			Assert.Equal((i + 1) % 3, Control.querryBridgeStatus[1]);
			Assert.Equal(z[i], bridge.position.z, 2);
		}
	}

	[Fact]
	public void WaterElevatorNeedsValveClosedAndWindOn()
	{
		Level();
		Enter("Water_ElevatorZone");
		Leave();
		Touch("Water_PumpWindSwitch001");
		Touch("Water_PumpValve001");
		// With the valve flag set, entering the zone must leave the elevator at 0.
		Assert.True(Control.waterPumpWind[2] && Control.waterPumpValve[2]);
		Enter("Water_ElevatorZone");
		Leave();
		Do("wait 2.5");
		Assert.Equal(0, Y("Water_Elevator"));

		// Touching the valve again clears the blocking state, and then entering alone is enough to
		// send the elevator up to 10.
		Touch("Water_PumpValve001");
		Enter("Water_ElevatorZone");
		Do("wait 2.5");
		Assert.Equal(10, Y("Water_Elevator"), 1);
		Assert.Equal(2, Control.elevatorState[1]);
	}

	[Fact]
	public void WellValveMovesTheWaterAndBack()
	{
		Level();
		Touch("Water_WellValve001");
		Touch("Water_WellValve001");
		Do("wait 2");
		Assert.True(Control.Water_WellValve);
		Assert.Equal(0, Y("Water_WellWater"), 2);
		Touch("Water_WellValve001");
		Do("wait 2.1");
		Assert.False(Control.Water_WellValve);
		Assert.Equal(-2, Y("Water_WellWater"), 2);
	}

	[Fact]
	public void TwoStopElevatorGoesUpAndBackAndWaitsForOthers()
	{
		Level();
		Enter("Orchard_ElevatorZone");
		Leave();
		Do("wait 3");
		Assert.Equal(53.75f, Y("Orchard_Elevator"), 2);
		Enter("Orchard_ElevatorZone");
		Leave();
		Do("wait 3");
		Assert.Equal(43.75f, Y("Orchard_Elevator"), 2);

		// A busy flag held by another mover blocks the ride, so the elevator stays down and its
		// state stays 1.
		Control.isMoving = true;
		Enter("Orchard_ElevatorZone");
		Leave();
		Do("wait 3");
		Assert.Equal(43.75f, Y("Orchard_Elevator"), 2);
		Assert.Equal(1, Control.elevatorState[2]);
	}

	[Fact]
	public void ThreeStageElevatorVisitsItsFourHeights()
	{
		Level();
		// Each ride reverses at the ends: 0 to 5 to 10, then back to 5 and 0.
		foreach (float y in new float[] { 5, 10, 5, 0 })
		{
			Enter("Querry_ElevatorZone");
			Leave();
			Do("wait 3");
			Assert.Equal(y, Y("Querry_Elevator"), 2);
		}
	}

	[Fact]
	public void LakeElevatorWaitsForAllRedCrystals()
	{
		Level();
		// One crystal short of 24, so the elevator must stay at 0.
		Control.redCrystalPicked = 23;
		Enter("Lake_ElevatorZone");
		Leave();
		Do("wait 2.1");
		Assert.Equal(0, Y("Lake_Elevator"));
		Control.redCrystalPicked = 24;
		Enter("Lake_ElevatorZone");
		Leave();
		Do("wait 2.1");
		Assert.Equal(6, Y("Lake_Elevator"), 2);
		Enter("Lake_ElevatorZone");
		Do("wait 2.1");
		Assert.Equal(0, Y("Lake_Elevator"), 2);
	}

	[Fact]
	public void LakeEarthRisesOnceAndNotDuringAnotherMove()
	{
		Level();
		// The busy flag makes the first touch do nothing: the block stays at -2.
		Control.isMoving = true;
		Touch("Lake_Earth001");
		Do("wait 2.1");
		Assert.False(Control.earthUp);
		Assert.Equal(-2, Y("Lake_EarthBlock"));

		Control.isMoving = false;
		Touch("Lake_Earth001");
		Do("wait 2.1");
		// A second touch after the rise must not lower the block.
		Touch("Lake_Earth001");
		Do("wait 2.1");
		Assert.True(Control.earthUp);
		Assert.Equal(0, Y("Lake_EarthBlock"), 2);
	}
}
