// Stand-in for the Unity engine, which is the host and is not rebuilt: only the members that the
// game's scripts, the example and the tests call. It copies objects as Unity does and runs the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies the object's whole tree: every object and component below it gets its own copy of
		/// its fields (arrays and lists too), and references into the tree point at the copies.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Collect(root, copies);
			foreach (var pair in copies.ToArray())
			{
				for (Type t = pair.Key.GetType(); t != null; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(pair.Value, Copy(f.GetValue(pair.Key), copies));
					}
				}
			}
			GameObject copy = (GameObject)copies[root];
			copy.transform.parentTransform = null;
			foreach (var c in copies.Values.OfType<MonoBehaviour>()) Engine.Add(c);
			return (Object)copies[original];
		}

		private static void Collect(GameObject obj, Dictionary<object, object> copies)
		{
			copies[obj] = RuntimeHelpers.GetUninitializedObject(obj.GetType());
			foreach (Component c in obj.components) copies[c] = RuntimeHelpers.GetUninitializedObject(c.GetType());
			foreach (Transform child in obj.transform.children) Collect(child.gameObject, copies);
		}

		private static object Copy(object value, Dictionary<object, object> copies)
		{
			if (value == null) return null;
			if (copies.TryGetValue(value, out object copy)) return copy;
			if (value is Array array)
			{
				Array newArray = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) newArray.SetValue(Copy(array.GetValue(i), copies), i);
				return newArray;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList newList = (IList)Activator.CreateInstance(value.GetType());
				foreach (object v in list) newList.Add(Copy(v, copies));
				return newList;
			}
			return value;
		}

		/// <summary>
		/// Removes an object with everything under it, or one component, from the scene at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				Engine.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			foreach (Component comp in go.GetComponentsInChildren<Component>(true)) Engine.Remove(comp);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// Adds the component and calls its Awake, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.Add(b);
			return c;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Find(found, includeInactive);
			return found.ToArray();
		}

		private void Find<T>(List<T> found, bool includeInactive)
		{
			if (!active && !includeInactive) return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children) child.gameObject.Find(found, includeInactive);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>
	/// The engine's frame loop; the host (the example, the tests) drives it with Run.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 30;
		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		internal static void Add(MonoBehaviour b)
		{
			b.started = false;
			behaviours.Add(b);
			Call(b, "Awake");
		}

		internal static void Remove(Component c)
		{
			behaviours.Remove(c as MonoBehaviour);
			invokes.RemoveAll(i => i.Item1 == c);
		}

		/// <summary>
		/// Runs frames for the given seconds (at least one frame): Start once, then Update on every
		/// active component, then the Invokes that are due.
		/// </summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			do
			{
				Time.deltaTime = Math.Min(FrameTime, end - Time.time);
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour b in behaviours.ToArray())
				{
					if (!b.enabled || !b.gameObject.activeInHierarchy || !behaviours.Contains(b)) continue;
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}
				// The clock is a float: a call due within rounding of this frame runs in it.
				foreach (var due in invokes.FindAll(i => i.Item3 <= Time.time + 0.0001f))
				{
					invokes.Remove(due);
					Call(due.Item1, due.Item2);
				}
			} while (Time.time < end);
		}

		private static void Call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, null);
		}
	}
}
