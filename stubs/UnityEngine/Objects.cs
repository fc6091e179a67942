// A stand-in for the game engine, written for the game's scripts in src/:
// objects, components, behaviours and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	public virtual string name { get; set; }

	/// <summary>
	/// This is only a null check. Unity's operator also gives false for an object that has been
	/// destroyed.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();

	public string tag { get; set; } = "Untagged";
	public int layer { get; set; }
	public Transform transform { get; }

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform();
		Attach(transform);
		Host.objects.Add(this);
	}

	void Attach(Component c)
	{
		c.gameObject = this;
		components.Add(c);
		Host.components.Add(c);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T();
		Attach(c);
		if (Host.begun) Host.Awake(c);
		return c;
	}

	public T GetComponent<T>() where T : Component
	{
		foreach (var c in components)
			if (c is T t) return t;
		return null;
	}

	public Component GetComponent(Type type)
	{
		foreach (var c in components)
			if (type.IsInstanceOfType(c)) return c;
		return null;
	}

	public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

	public T[] GetComponentsInChildren<T>() where T : Component
	{
		var found = new List<T>();
		Collect(transform, found);
		return found.ToArray();
	}

	static void Collect<T>(Transform t, List<T> found) where T : Component
	{
		foreach (var c in t.gameObject.components)
			if (c is T x) found.Add(x);
		foreach (var child in t.children) Collect(child, found);
	}

	/// <summary>
	/// The whole name must match exactly, so a name containing '/' is not read as a hierarchy path
	/// as Unity reads it.
	/// </summary>
	public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

	/// <summary>
	/// A method that no component has is skipped silently. Unity's default SendMessage logs an
	/// error when nothing receives the message.
	/// </summary>
	public void SendMessage(string methodName)
	{
		foreach (var c in components.ToArray())
			if (c is MonoBehaviour) Host.Call(c, methodName);
	}

	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Camera camera => GetComponent<Camera>();
	public Collider collider => GetComponent<Collider>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public GUIText guiText => GetComponent<GUIText>();
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;

	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }

	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
	public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
	public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

	public Renderer renderer => gameObject.renderer;
	public AudioSource audio => gameObject.audio;
	public Camera camera => gameObject.camera;
	public Collider collider => gameObject.collider;
	public Rigidbody rigidbody => gameObject.rigidbody;
	public GUIText guiText => gameObject.guiText;
}

public class Behaviour : Component
{
	public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
	public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);

	public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();

	public Vector3 localPosition { get; set; }
	public Quaternion localRotation { get; set; } = Quaternion.identity;

	public Transform parent
	{
		get => parentTransform;
		set
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
		}
	}

	public Vector3 position
	{
		get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
		set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
	}

	public Quaternion rotation
	{
		get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
		set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
	}

	public Vector3 eulerAngles
	{
		get => rotation.eulerAngles;
		set => rotation = Quaternion.Euler(value.x, value.y, value.z);
	}

	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}
