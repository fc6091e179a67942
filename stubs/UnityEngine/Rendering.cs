// A stand-in for the game engine, written for the game's scripts in src/:
// cameras, renderers, materials, textures, sound sources, GUI elements and the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Camera : Behaviour
{
	public float fieldOfView { get; set; } = 60;

	public Ray ScreenPointToRay(Vector3 position)
	{
		float w = Screen.width, h = Screen.height, k = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		// The ray starts at the camera's position. Unity's ScreenPointToRay starts the ray on the
		// near clip plane.
		var local = new Vector3((position.x - w / 2) / (h / 2) * k, (position.y - h / 2) / (h / 2) * k, 1);
		return new Ray(transform.position, transform.rotation * local);
	}
}

public class Renderer : Component
{
	Material shared;

	public bool enabled { get; set; } = true;

	public Material material
	{
		// The same instance that was assigned is returned, with no copy. Unity's Renderer.material
		// gives each renderer its own instance of the shared material.
		get => shared ??= new Material();
		set => shared = value;
	}

	public Material[] materials => new[] { material };
}

public class Material : Object
{
	readonly Dictionary<string, object> set = new Dictionary<string, object>();
	readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	// The colours, floats and texture offsets set, by name, in the order first set.
	public IReadOnlyDictionary<string, object> values => set;

	public void SetColor(string name, Color value) => set[name] = value;
	public Color GetColor(string name) => set.GetValueOrDefault(name) is Color c ? c : default;
	public void SetFloat(string name, float value) => set[name] = value;
	public float GetFloat(string name) => set.GetValueOrDefault(name) is float f ? f : default;
	public void SetTextureOffset(string name, Vector2 value) => set[name] = value;
	public Vector2 GetTextureOffset(string name) => set.GetValueOrDefault(name) is Vector2 v ? v : default;
	public void SetTexture(string name, Texture value) => textures[name] = value;
	public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
}

public class Texture : Object
{
}

public class Texture2D : Texture
{
	readonly int width, height;
	readonly Color[] pixels;

	public Texture2D(int width, int height)
	{
		this.width = width;
		this.height = height;
		pixels = new Color[width * height];
	}

	public void SetPixel(int x, int y, Color color)
	{
		if (x >= 0 && x < width && y >= 0 && y < height) pixels[y * width + x] = color;
	}

	// Bilinear filtering between pixel centres, clamped at the edges.
	public Color GetPixelBilinear(float u, float v)
	{
		float fx = u * width - 0.5f, fy = v * height - 0.5f;
		int x0 = (int)MathF.Floor(fx), y0 = (int)MathF.Floor(fy);
		float tx = fx - x0, ty = fy - y0;
		Color bottom = Mix(Pixel(x0, y0), Pixel(x0 + 1, y0), tx), top = Mix(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), tx);
		return Mix(bottom, top, ty);
	}

	Color Pixel(int x, int y) =>
		pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

	static Color Mix(Color a, Color b, float t) =>
		new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
}

public class AudioSource : Behaviour
{
	float level = 1;

	public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
	public bool isPlaying { get; private set; }

	/// <summary>
	/// isPlaying never returns to false, unlike Unity, where it clears when the clip ends or stops.
	/// </summary>
	public void Play() { isPlaying = true; }
}

public class GUITexture : Behaviour
{
	public Rect pixelInset { get; set; }

	public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
}

public class GUIText : Behaviour
{
	public string text { get; set; }
}

public class TextMesh : Component
{
	public string text { get; set; }
}

public static class Screen
{
	public static int width = 1024, height = 768;
	public static float dpi = 218f;
}
