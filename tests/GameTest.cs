using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example on the title, with a saved-preferences file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		TouchNav.rotationX = 0;
		Commands.Start();
	}

	public void Dispose() => File.Delete(PlayerPrefs.path);

	protected static void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Execute(c);
	}

	// The level after its first frame, when the tram's rail trigger at Querry has fired.
	protected static void Level()
	{
		Host.LoadLevel(Scenes.LevelName);
		Do("wait 0.02");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static float Y(string name) => Find(name).transform.position.y;

	protected static string At(Vector2 p) => p.x + " " + p.y;

	// Turns the player to an object of the ring, as a right-half drag does, and taps it.
	protected static void Touch(string name)
	{
		TouchNav.rotationX = Scenes.RingYaw[name];
		Do("wait 1", "tap 700 384");
	}

	// Puts the player into a trigger zone, or anywhere, for a frame.
	protected static void MoveTo(Vector3 at)
	{
		Control.player.transform.position = at;
		Do("wait 0.02");
	}

	protected static void Enter(string zone) => MoveTo(Find(zone).transform.position);

	protected static void Leave() => MoveTo(Scenes.PlayerStart);

	protected static void OpenMenu() => Do("tap " + At(Scenes.MenuButton));

	protected static void Menu(string box) => Do("tap " + At(Scenes.MenuPoints.ContainsKey(box) ? Scenes.MenuPoints[box] : Scenes.SettingsPoints[box]));

	protected static Vector2 Tick(string box) => Find(box).renderer.materials[0].GetTextureOffset("_MainTex");
}
