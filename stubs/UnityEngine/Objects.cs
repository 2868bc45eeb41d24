// Stand-in for the Unity engine: objects, components, scripts and transforms, as far as the game's scripts and the host call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Components leave their object, objects leave the scene with their children, at once.
		public static void Destroy(Object obj)
		{
			// Unity instead destroys at the end of the current frame, so here a destroyed object
			// is already gone on the very next line.
			Component c = obj as Component;
			if (c != null)
				c.gameObject.components.Remove(c);
			else
				GameObject.all.RemoveAll(g => g.transform.IsChildOf(((GameObject)obj).transform));
		}
	}

	public class GameObject : Object
	{
		// Every object of the loaded scene, inactive ones too (for the host).
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		// Calls the method, private too, on every script of the object.
		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
					b.Call(methodName, value);
		}

		// Active objects only; "a/b" finds b whose parent is a.
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.activeInHierarchy && g.Is(name));
		}

		public bool Is(string path)
		{
			int slash = path.LastIndexOf('/');
			if (slash < 0)
				return name == path;
			Transform p = transform.parent;
			return name == path.Substring(slash + 1) && p != null && p.gameObject.Is(path.Substring(0, slash));
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			invokes.Add(Tuple.Create(this, methodName, Engine.time + time));
		}

		// Runs to the first yield now; "yield return null" goes on next frame.
		public void StartCoroutine(IEnumerator routine)
		{
			// The yielded value is never read: WaitForSeconds or any other yield resumes on the
			// next step, where Unity would wait as it asks.
			if (routine.MoveNext())
				coroutines.Add(Tuple.Create(this, routine));
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A missing method is skipped silently, whereas Unity's SendMessage, which requires a
			// receiver by default, logs an error.
			if (m == null || !GameObject.all.Contains(gameObject))
				return;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length > 0 && !p[0].ParameterType.IsInstanceOfType(value))
				value = Convert.ChangeType(value, p[0].ParameterType);
			try
			{
				m.Invoke(this, p.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		// Due Invokes, then one step of each coroutine; those of objects that left the scene are dropped.
		internal static void RunDue()
		{
			foreach (var i in invokes.Where(i => i.Item3 <= Engine.time + 1e-4f).ToList())
			{
				invokes.Remove(i);
				i.Item1.Call(i.Item2);
			}
			coroutines.RemoveAll(c => !GameObject.all.Contains(c.Item1.gameObject));
			foreach (var c in coroutines.ToList())
				if (!c.Item2.MoveNext())
					coroutines.Remove(c);
		}
	}

	public class Transform : Component
	{
		Transform p;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return p; }
			set { Vector3 pos = position; Quaternion rot = rotation; p = value; position = pos; rotation = rot; }
		}
		public Vector3 position
		{
			get { return p == null ? localPosition : p.position + p.rotation * localPosition; }
			set { localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position); }
		}
		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public bool IsChildOf(Transform parent) { return this == parent || p != null && p.IsChildOf(parent); }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
}
