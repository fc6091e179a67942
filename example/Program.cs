/*
 * Reads one command per line from standard input and turns it into frames of touch, mouse or key
 * input on Host, a timed run, a readout of one object, or a quit. Main calls Start once, then
 * passes each line to Execute until a quit is requested or input ends. Each input is put into
 * Host's static input fields, one frame is stepped, and the fields are cleared, so no input lasts
 * beyond its frame.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Drives the game on the stand-in engine with typed commands, one a line.
/// </summary>
public static class Commands
{
	const string Usage = "usage: tap X Y | drag X1 Y1 X2 Y2 | hold X Y SECONDS | click X Y | key NAME | wait SECONDS | show NAME | quit";
	/// <summary>
	/// Makes the quit message print once, whether the quit came from the quit command or from the
	/// game during a step.
	/// </summary>
	static bool quitShown;

	public static void Main()
	{
		Start();
		string line;
		while (!Host.quitRequested && (line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Start()
	{
		// When Host reports a level load, only the level named LevelName is built; any other name
		// is ignored.
		Host.levelBuilder = name =>
		{
			if (name != Scenes.LevelName) return;
			Scenes.Level();
			Console.WriteLine("level " + name + " loaded");
		};
		// Both quit flags are reset here, so a second call to Start begins with no quit pending.
		Host.quitRequested = false;
		quitShown = false;
		Host.Clear();
		Scenes.Title();
		Host.Begin();
	}

	public static void Execute(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		var n = new float[w.Length - 1];
		bool numbers = true;
		// Every word after the command is parsed with the invariant culture, so 0.5 reads the same
		// in any locale. One bad number clears numbers, and a numeric command then falls through
		// to the usage text.
		for (int i = 1; i < w.Length; i++) numbers &= float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
		string cmd = w[0].ToLowerInvariant();
		if (cmd == "tap" && numbers && n.Length == 2)
		{
			Touch(TouchPhase.Began, new Vector2(n[0], n[1]), Vector2.zero);
			Touch(TouchPhase.Ended, new Vector2(n[0], n[1]), Vector2.zero);
		}
		else if (cmd == "drag" && numbers && n.Length == 4)
		{
			Vector2 from = new Vector2(n[0], n[1]), to = new Vector2(n[2], n[3]);
			// This gives about half a second of Moved frames, and at least one. With a frameStep
			// of 0.02 that is 25 frames, each moving 1/25 of the way and reporting that step as
			// its delta.
			int frames = Math.Max(1, (int)Math.Round(0.5f / Host.frameStep));
			Touch(TouchPhase.Began, from, Vector2.zero);
			for (int i = 1; i <= frames; i++) Touch(TouchPhase.Moved, from + (to - from) * ((float)i / frames), (to - from) / frames);
			Touch(TouchPhase.Ended, to, Vector2.zero);
		}
		else if (cmd == "hold" && numbers && n.Length == 3)
		{
			var at = new Vector2(n[0], n[1]);
			Touch(TouchPhase.Began, at, Vector2.zero);
			// Seconds become whole frames here. Zero or negative seconds give no Stationary frame,
			// only Began then Ended.
			for (int i = (int)Math.Round(n[2] / Host.frameStep); i > 0; i--) Touch(TouchPhase.Stationary, at, Vector2.zero);
			Touch(TouchPhase.Ended, at, Vector2.zero);
		}
		else if (cmd == "click" && numbers && n.Length == 2)
		{
			Host.mouseButtonDown = true;
			Host.mousePosition = new Vector3(n[0], n[1], 0);
			Frame();
		}
		else if (cmd == "key" && w.Length == 2 && Enum.TryParse(w[1], true, out KeyCode key) && Enum.IsDefined(key))
		{
			Host.keys.Add(key);
			Frame();
		}
		else if (cmd == "wait" && numbers && n.Length == 1) Host.Run(n[0]);
		else if (cmd == "show" && w.Length >= 2) Show(line.Trim().Substring(w[0].Length).Trim());
		else if (cmd == "quit" && w.Length == 1) Host.quitRequested = true;
		else Console.WriteLine(Usage);
		if (Host.quitRequested && !quitShown)
		{
			quitShown = true;
			Console.WriteLine("quit");
		}
	}

	static void Touch(TouchPhase phase, Vector2 at, Vector2 delta)
	{
		Host.touches.Add(new Touch { fingerId = 0, position = at, deltaPosition = delta, phase = phase });
		Frame();
	}

	// One frame with the input set, then the input cleared.
	static void Frame()
	{
		Host.Step();
		Host.touches.Clear();
		Host.keys.Clear();
		Host.mouseButtonDown = false;
		Host.mousePosition = Vector3.zero;
	}

	static void Show(string name)
	{
		var go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine(name + " not found");
			return;
		}
		var r = go.GetComponent<Renderer>();
		string shown = name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles + " " +
			(r == null ? "no renderer" : r.enabled ? "renderer enabled" : "renderer disabled");
		if (r != null)
			foreach (var (key, value) in r.material.values) shown += " " + key + "=" + (value is float f ? f.ToString("F2", CultureInfo.InvariantCulture) : value);
		foreach (var c in go.GetComponents(typeof(Component)))
		{
			if (c is Camera || c is GUITexture || c is GUIText) shown += (c is Camera ? " camera " : " gui ") + (((Behaviour)c).enabled ? "enabled" : "disabled");
			if (c is GUIText || c is TextMesh) shown += " text \"" + (c is GUIText g ? g.text : ((TextMesh)c).text) + "\"";
			if (c is AudioSource a) shown += " volume " + a.volume.ToString("F2", CultureInfo.InvariantCulture);
		}
		Console.WriteLine(shown);
	}
}
