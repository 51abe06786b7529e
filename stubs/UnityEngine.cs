// Stand-in for the Unity engine (the host is not rebuilt): only the parts the game's scripts use.
// There are no frames: a coroutine runs through at once. PlayerPrefs are kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only null gives false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return (object)exists != null;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject()
		{
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.components.Find(type.IsInstanceOfType);
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = GetComponent(type);
			foreach (Transform child in transform.children)
			{
				if (!found)
				{
					found = child.GetComponentInChildren(type);
				}
			}
			return found;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A field here, so its z can be set in place; in Unity localPosition is a property
		/// returning a copy, which cannot be changed that way.
		/// </summary>
		public Vector3 localPosition;
		public List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}
}
