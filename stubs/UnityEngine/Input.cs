// A stand-in for the game engine, written for the game's scripts in src/:
// touch, key and mouse input, read from what the host set for the frame.
namespace UnityEngine;

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { Home, Escape, Menu }

public struct Touch
{
	public int fingerId;
	public Vector2 position;
	public Vector2 deltaPosition;
	public TouchPhase phase;
}

public static class Input
{
	public static Touch[] touches => Host.touches.ToArray();
	public static int touchCount => Host.touches.Count;
	public static Vector3 mousePosition => Host.mousePosition;

	public static Touch GetTouch(int index) => Host.touches[index];
	public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
	public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseButtonDown;
}
