/*
 * Tests world-level behaviour: level-of-detail groups switched by triggers, recovery after falling
 * below the world, the end sequence, ambient sound volumes and the FPS label. Each test loads a
 * level, moves the player or enters a trigger, and then reads renderers, cameras, audio sources or
 * text.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void LodTriggerSwapsGroupsAndWorldBaseCatchesAFall()
	{
		Level();
		Enter("LOD_ToQuerry");
		Assert.False(Find("Water_Part1").renderer.enabled);
		Assert.True(Find("Querry_Part2").renderer.enabled);
		Assert.Equal("Querry", Control.location);

		// The player is parented to the tram before the fall to show that the reset also detaches
		// them.
		Control.player.transform.parent = Find("Tram").transform;
		// Dropping to y -60 puts the player back at (-15, 5, -35) and restores the default groups.
		MoveTo(new Vector3(0, -60, 0));
		Assert.Equal(new Vector3(-15, 5, -35).ToString(), Control.player.transform.position.ToString());
		Assert.Null(Control.player.transform.parent);
		Assert.True(Find("Area_Part1").renderer.enabled);
		Assert.False(Find("Querry_Part2").renderer.enabled);
	}

	[Fact]
	public void EndCubeFreezesThePlayerAndFadesTheEndIn()
	{
		Level();
		Enter("ENDCube");
		Assert.True(Control.playerMovmentDisabled && Control.endCamera.enabled);
		Assert.False(Control.mainCamera.enabled);
		Assert.Equal(new Vector3(-20, -20, -80).ToString(), Control.player.transform.position.ToString());
		// The end text starts near fully transparent and is fully opaque about a second later.
		Assert.InRange(Find("TBC").renderer.material.GetColor("_Color").a, 0, 0.1f);
		Do("wait 1.1");
		Assert.InRange(Find("TBC").renderer.material.GetColor("_Color").a, 1, 1.1f);
	}

	[Fact]
	public void AmbientSoundFollowsTheMapsAndHeightUnlessMuted()
	{
		Level();
		Component[] sounds = Find("SoundMap").GetComponents(typeof(AudioSource));
		float Volume(int i) => ((AudioSource)sounds[i]).volume;
		float low = Volume(1), third = Volume(2);
		Assert.InRange(low, 0.01f, 0.99f);
		Assert.Equal(0, Volume(5));
		MoveTo(new Vector3(0, 3, 0));
		// Rising to y 3 at the origin scales source 1 by 1.15 / 1.05, about 1.095, but leaves
		// source 2 alone until x and z change.
		Assert.Equal(low * 1.15f / 1.05f, Volume(1), 3);
		Assert.Equal(third, Volume(2));
		MoveTo(new Vector3(3, 3, 3));
		Assert.NotEqual(third, Volume(2));

		Find("SoundMixer").GetComponent<SoundMixer>().muteAmbiantSound = true;
		MoveTo(new Vector3(-3, 3, -3));
		Assert.Equal(0, Volume(2));
	}

	[Fact]
	public void FpsCounterShowsTheMeanRateOrDisablesItself()
	{
		Level();
		Do("wait 0.6");
		Assert.Equal("50.00", Find("FPStext").guiText.text);
		// A bare object has no GUIText, so its ShowFPS disables itself after a frame.
		ShowFPS bare = new GameObject("Bare").AddComponent<ShowFPS>();
		Do("wait 0.02");
		Assert.False(bare.enabled);
	}
}
