// Stand-in for Unity's engine: the scene's objects and components, and the player loop that calls
// Awake, Start, Update and LateUpdate and resumes coroutines. Only what the game calls is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The scene and its clock. Run drives frames over engine time for the start and the tests.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static float time;
		internal static int frameCount;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		const float FRAME_SECONDS = 0.05f;

		public static void Reset()
		{
			objects.Clear();
			prefabs.Clear();
			coroutines.Clear();
			time = 0;
		}

		public static void Run(float seconds)
		{
			var end = time + seconds;
			do Frame(Math.Min(FRAME_SECONDS, end - time)); while (time < end - 0.0001f);
		}

		// Start for behaviours not started yet, then Update, LateUpdate and the coroutines due.
		public static void Frame(float seconds)
		{
			time += seconds;
			frameCount++;
			foreach (var b in Behaviours().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Behaviours().ToList()) if (!b.destroyed) Call(b, "Update");
			foreach (var b in Behaviours().ToList()) if (!b.destroyed) Call(b, "LateUpdate");
			foreach (var c in coroutines.ToList()) if (time >= c.wake && c.frame < frameCount) c.Step();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
		}

		// Calls a method by name, as Unity calls its messages: public or not, with the argument where it takes one.
		internal static bool Call(object target, string method, object argument = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
			return true;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Copies a prefab and its components into the scene; each copied component wakes.
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var component = (Component)c.MemberwiseClone();
				component.gameObject = copy;
				copy.components.Add(component);
				Engine.Call(component, "Awake");
			}
			return copy;
		}

		// A GameObject goes with its children; a component leaves its GameObject. Their coroutines stop.
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			var component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (var go in Engine.objects.ToList())
			{
				for (var t = go.transform; t != null; t = t.parent)
				{
					if (t.gameObject != obj) continue;
					Engine.objects.Remove(go);
					go.components.ForEach(c => c.destroyed = true);
					break;
				}
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public void SendMessage(string method, object value = null)
		{
			var received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(b, method, value);
			if (!received) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield at once, as Unity does.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			Engine.coroutines.Remove(coroutine);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;
		internal int frame;

		// yield null waits for the next frame, WaitForSeconds for that much engine time.
		internal void Step()
		{
			if (owner.destroyed || !routine.MoveNext())
			{
				Engine.coroutines.Remove(this);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			wake = Engine.time + (wait == null ? 0 : wait.seconds);
			frame = Engine.frameCount;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// An orthographic camera centred on its position, over the whole screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var pixels = Screen.height / (2 * orthographicSize);
			var offset = position - transform.position;
			return new Vector3(offset.x * pixels + Screen.width / 2f, offset.y * pixels + Screen.height / 2f, offset.z);
		}
	}

	public static class Resources
	{
		public static Object Load(string name) { return Engine.prefabs[name]; }

		// Takes a prefab out of the scene and keeps it for Load under its name.
		public static void Add(GameObject prefab)
		{
			Engine.objects.Remove(prefab);
			Engine.prefabs[prefab.name] = prefab;
		}
	}
}
