// A stand-in for the game engine, written for the game's scripts in src/:
// box colliders, a character controller, rigidbodies and ray casts.
using System;

namespace UnityEngine;

public class Collider : Component
{
	public bool enabled { get; set; } = true;
	public bool isTrigger { get; set; }
	public Vector3 center { get; set; }
	public Vector3 size { get; set; } = Vector3.one;

	// World axis-aligned bounds: centre and half extents of the rotated box.
	internal void Bounds(out Vector3 c, out Vector3 e)
	{
		Quaternion r = transform.rotation;
		c = transform.position + r * center;
		Vector3 ex = r * new Vector3(size.x / 2, 0, 0), ey = r * new Vector3(0, size.y / 2, 0), ez = r * new Vector3(0, 0, size.z / 2);
		e = new Vector3(
			MathF.Abs(ex.x) + MathF.Abs(ey.x) + MathF.Abs(ez.x),
			MathF.Abs(ex.y) + MathF.Abs(ey.y) + MathF.Abs(ez.y),
			MathF.Abs(ex.z) + MathF.Abs(ey.z) + MathF.Abs(ez.z));
	}

	/// <summary>
	/// The test compares the world axis-aligned bounds of the two boxes, so rotated boxes can
	/// report an overlap that Unity's exact box test would not.
	/// </summary>
	internal bool Overlaps(Collider other)
	{
		Bounds(out var ca, out var ea);
		other.Bounds(out var cb, out var eb);
		return MathF.Abs(ca.x - cb.x) < ea.x + eb.x && MathF.Abs(ca.y - cb.y) < ea.y + eb.y && MathF.Abs(ca.z - cb.z) < ea.z + eb.z;
	}

	// Slab test in the box's local frame; a box holding the origin is not hit. Returns the distance or -1.
	internal float Cast(Vector3 origin, Vector3 direction, out Vector2 uv)
	{
		uv = Vector2.zero;
		Quaternion inv = Quaternion.Inverse(transform.rotation);
		Vector3 o = inv * (origin - transform.position) - center, d = inv * direction, h = size / 2;
		float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
		if (MathF.Abs(o.x) <= h.x && MathF.Abs(o.y) <= h.y && MathF.Abs(o.z) <= h.z) return -1;
		float near = float.NegativeInfinity, far = float.PositiveInfinity;
		for (int i = 0; i < 3; i++)
		{
			if (MathF.Abs(ds[i]) < 1e-9f)
			{
				if (MathF.Abs(os[i]) > hs[i]) return -1;
				continue;
			}
			float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
			near = MathF.Max(near, MathF.Min(t1, t2));
			far = MathF.Min(far, MathF.Max(t1, t2));
		}
		if (near > far || near < 0) return -1;
		Vector3 p = o + d * near;
		uv = new Vector2(size.x > 0 ? Mathf.Clamp((p.x + h.x) / size.x, 0, 1) : 0, size.z > 0 ? Mathf.Clamp((p.z + h.z) / size.z, 0, 1) : 0);
		return near;
	}
}

public class BoxCollider : Collider
{
}

public class CharacterController : Collider
{
	public CharacterController() { size = new Vector3(0.6f, 1.8f, 0.6f); }

	/// <summary>
	/// This moves by exactly the given motion, with no collision, sliding or grounding as in
	/// Unity's CharacterController.
	/// </summary>
	public void Move(Vector3 motion) { transform.position += motion; }
}

/// <summary>
/// Velocity changes only through AddRelativeForce and setters: there is no gravity, drag or mass,
/// unlike Unity.
/// </summary>
public class Rigidbody : Component
{
	public Vector3 velocity { get; set; }

	public void AddRelativeForce(float x, float y, float z)
	{
		// This equals Unity's default force mode for a body of mass 1: the velocity changes by
		// force times the step.
		velocity += transform.rotation * new Vector3(x, y, z) * Host.frameStep;
	}
}

public struct RaycastHit
{
	public Transform transform;
	public float distance;
	public Vector2 textureCoord;
}

public static class Physics
{
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);

	public static bool Raycast(Ray ray, out RaycastHit hit, float distance) =>
		Raycast(ray.origin, ray.direction, out hit, distance, ~(1 << 2));

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
	{
		hit = new RaycastHit();
		direction = direction.normalized;
		bool found = false;
		foreach (var c in Host.components)
		{
			if (c is not Collider col || !col.enabled || (layerMask & (1 << col.gameObject.layer)) == 0) continue;
			float t = col.Cast(origin, direction, out Vector2 uv);
			if (t < 0 || t > distance || (found && t >= hit.distance)) continue;
			found = true;
			hit = new RaycastHit { transform = col.transform, distance = t, textureCoord = uv };
		}
		return found;
	}
}
