// A stand-in for the game engine, written for the game's scripts in src/:
// vectors, quaternions (left-handed, y up, degrees), colours, rects, rays and random numbers.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static Vector2 zero => new Vector2(0, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y);
	public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public void Set(float newX, float newY) { x = newX; y = newY; }

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 down => new Vector3(0, -1, 0);

	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		t = Mathf.Clamp(t, 0, 1);
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

	public override string ToString() =>
		string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

	internal static Vector3 Cross(Vector3 a, Vector3 b) =>
		new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	// q = qy * qx * qz: roll about z first, then pitch about x, then yaw about y.
	public static Quaternion Euler(float x, float y, float z)
	{
		float hx = x * Mathf.Deg2Rad / 2, hy = y * Mathf.Deg2Rad / 2, hz = z * Mathf.Deg2Rad / 2;
		var qx = new Quaternion(MathF.Sin(hx), 0, 0, MathF.Cos(hx));
		var qy = new Quaternion(0, MathF.Sin(hy), 0, MathF.Cos(hy));
		var qz = new Quaternion(0, 0, MathF.Sin(hz), MathF.Cos(hz));
		return qy * qx * qz;
	}

	public static Quaternion Inverse(Quaternion q)
	{
		float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
		if (n <= 0) return identity;
		return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		t = Mathf.Clamp(t, 0, 1);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		float wa, wb;
		if (dot > 0.9995f) { wa = 1 - t; wb = t; }
		else
		{
			float theta = MathF.Acos(dot), s = MathF.Sin(theta);
			wa = MathF.Sin((1 - t) * theta) / s;
			wb = MathF.Sin(t * theta) / s;
		}
		var r = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		float m = MathF.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
		return m > 0 ? new Quaternion(r.x / m, r.y / m, r.z / m, r.w / m) : identity;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}

	public Vector3 eulerAngles
	{
		get
		{
			float m12 = 2 * (y * z - w * x);
			float ex, ey, ez;
			if (MathF.Abs(m12) > 0.99999f)
			{
				ex = m12 < 0 ? 90 : -90;
				ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)) * Mathf.Rad2Deg;
				ez = 0;
			}
			else
			{
				ex = MathF.Asin(-m12) * Mathf.Rad2Deg;
				ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg;
				ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg;
			}
			return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
		}
		set { this = Euler(value.x, value.y, value.z); }
	}

	static float Wrap(float a) => (a % 360 + 360) % 360;
}

public static class Mathf
{
	internal const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;

	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	public static float Abs(float f) => MathF.Abs(f);

	public static float SmoothStep(float from, float to, float t)
	{
		t = Clamp(t, 0, 1);
		t = -2 * t * t * t + 3 * t * t;
		return to * t + from * (1 - t);
	}
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

	/// <summary>
	/// Unity prints colours as RGBA(...) with three decimals; this gives bare parentheses and two.
	/// </summary>
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
}

public struct Rect
{
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public struct Ray
{
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public static class Random
{
	static readonly System.Random rng = new System.Random();

	public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
}
