// A stand-in for the game engine, written for the game's scripts in src/:
// the host's frame loop, scene, lifecycle calls, coroutines and trigger events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Each Step runs FixedUpdate exactly once with a step equal to the frame step; Unity can run it
/// zero or several times in a frame.
/// </summary>
public static class Host
{
	public static float frameStep = 0.02f;
	public static Action<string> levelBuilder;
	public static bool quitRequested;

	public static List<Touch> touches = new List<Touch>();
	public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
	public static bool mouseButtonDown;
	public static Vector3 mousePosition;

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Component> components = new List<Component>();
	internal static bool begun;
	internal static string pendingLevel;
	internal static double elapsed;

	static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static readonly HashSet<Component> awoken = new HashSet<Component>();
	static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
	static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
	static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
	static int frame, generation;
	static bool inEndPass;

	public static void Clear()
	{
		objects.Clear();
		components.Clear();
		coroutines.Clear();
		awoken.Clear();
		started.Clear();
		overlaps.Clear();
		pendingLevel = null;
		begun = false;
		touches.Clear();
		keys.Clear();
		mouseButtonDown = false;
		mousePosition = Vector3.zero;
		generation++;
	}

	public static void Begin()
	{
		begun = true;
		int gen = generation;
		foreach (var c in components.ToArray())
		{
			Awake(c);
			if (gen != generation) return;
		}
		StartPending(gen);
	}

	public static void Step()
	{
		int gen = generation;
		frame++;
		elapsed += frameStep;
		if (!StartPending(gen)) return;
		if (!CallAll("FixedUpdate", gen)) return;
		foreach (var c in components.ToArray())
			if (c is Rigidbody body) body.transform.position += body.velocity * frameStep;
		DetectTriggers();
		if (gen != generation || !CallAll("Update", gen)) return;
		ResumeCoroutines(gen);
		if (gen == generation && pendingLevel != null) LoadLevel(pendingLevel);
	}

	public static void Run(float seconds)
	{
		int frames = (int)Math.Round(seconds / frameStep);
		for (int i = 0; i < frames; i++) Step();
	}

	public static void LoadLevel(string name)
	{
		Clear();
		levelBuilder?.Invoke(name);
		Begin();
	}

	internal static void Awake(Component c)
	{
		if (awoken.Add(c)) Call(c, "Awake");
	}

	static bool StartPending(int gen)
	{
		foreach (var c in components.ToArray())
		{
			if (c is Behaviour b && b.enabled && started.Add(b)) Call(b, "Start");
			if (gen != generation) return false;
		}
		return true;
	}

	static bool CallAll(string method, int gen)
	{
		foreach (var c in components.ToArray())
		{
			if (c is Behaviour b && b.enabled && started.Contains(b)) Call(b, method);
			if (gen != generation) return false;
		}
		return true;
	}

	// Calls the named instance method (public or not, with that many parameters) if the component has one;
	// one that returns IEnumerator runs as a coroutine of the component.
	internal static void Call(Component c, string name, params object[] args)
	{
		var key = (c.GetType(), name, args.Length);
		if (!methods.TryGetValue(key, out var method))
		{
			for (Type t = c.GetType(); t != null && method == null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args.Length && !m.IsGenericMethodDefinition) { method = m; break; }
			methods[key] = method;
		}
		if (method == null) return;
		object result = method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		if (result is IEnumerator routine && c is MonoBehaviour) StartCoroutine(routine);
	}

	internal static Coroutine StartCoroutine(IEnumerator routine)
	{
		var co = new Coroutine { routine = routine };
		coroutines.Add(co);
		Advance(co);
		return co;
	}

	static void Advance(Coroutine co)
	{
		if (!co.routine.MoveNext())
		{
			coroutines.Remove(co);
			return;
		}
		object y = co.routine.Current;
		co.atEnd = y is WaitForEndOfFrame;
		co.readyFrame = co.atEnd && !inEndPass ? frame : frame + 1;
		// WaitForSeconds is timed on elapsed, which Time.timeScale never changes; Unity's
		// WaitForSeconds uses scaled time.
		co.readyTime = y is WaitForSeconds w ? elapsed + w.seconds : 0;
	}

	static void ResumeCoroutines(int gen)
	{
		foreach (var co in coroutines.ToArray())
		{
			if (!co.atEnd && frame >= co.readyFrame && elapsed + 1e-5 >= co.readyTime) Advance(co);
			if (gen != generation) return;
		}
		inEndPass = true;
		try
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.atEnd && frame >= co.readyFrame) Advance(co);
				if (gen != generation) return;
			}
		}
		finally { inEndPass = false; }
	}

	static void DetectTriggers()
	{
		int gen = generation;
		var live = new List<Collider>();
		foreach (var c in components)
			if (c is Collider col && col.enabled) live.Add(col);
		var now = new HashSet<(Collider, Collider)>();
		var entered = new List<(Collider, Collider)>();
		for (int i = 0; i < live.Count; i++)
			for (int j = i + 1; j < live.Count; j++)
			{
				Collider a = live[i], b = live[j];
				// A pair fires only when exactly one collider is a trigger, and no Rigidbody is
				// needed. Unity needs a Rigidbody on one of the two colliders, and it also reports
				// pairs in which both colliders are triggers.
				if (a.gameObject == b.gameObject || a.isTrigger == b.isTrigger || !a.Overlaps(b)) continue;
				now.Add((a, b));
				if (!overlaps.Contains((a, b))) entered.Add((a, b));
			}
		var exited = new List<(Collider, Collider)>();
		foreach (var pair in overlaps)
			if (!now.Contains(pair)) exited.Add(pair);
		overlaps = now;
		foreach (var (a, b) in exited)
			if (!Notify("OnTriggerExit", a, b, gen)) return;
		foreach (var (a, b) in entered)
			if (!Notify("OnTriggerEnter", a, b, gen)) return;
	}

	static bool Notify(string method, Collider a, Collider b, int gen)
	{
		foreach (var c in a.gameObject.components.ToArray())
			if (c is MonoBehaviour) { Call(c, method, b); if (gen != generation) return false; }
		foreach (var c in b.gameObject.components.ToArray())
			if (c is MonoBehaviour) { Call(c, method, a); if (gen != generation) return false; }
		return true;
	}
}

public static class Time
{
	public static float timeScale = 1f;
	/// <summary>
	/// This is always the fixed frame step, whatever Time.timeScale is. Unity's deltaTime is scaled
	/// by timeScale.
	/// </summary>
	public static float deltaTime => Host.frameStep;
	public static float smoothDeltaTime => Host.frameStep;
}

public class YieldInstruction
{
}

public class WaitForSeconds : YieldInstruction
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class WaitForEndOfFrame : YieldInstruction
{
}

public class Coroutine : YieldInstruction
{
	internal IEnumerator routine;
	internal bool atEnd;
	internal int readyFrame;
	internal double readyTime;
}
