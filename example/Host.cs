// The start: plays the engine's part. It loads scene 1, then reads commands, one a line, from standard input
// and turns them into what the engine or the player would do (taps, tilts, physics events, frames).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	// A fresh run: no saved values, the editor platform, no input, the main menu.
	public static void Start()
	{
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.quit = false;
		Input.acceleration = Vector3.zero;
		Input.horizontal = 0;
		Input.mouse = 0;
		Input.touches.Clear();
		Engine.buildScene = Scenes.Build;
		Application.LoadLevel(1);
	}

	// Prints the command, then carries it out; what the game prints follows.
	public static void Run(string line)
	{
		Console.WriteLine("> " + line);
		// A name with spaces goes in quotes: "Main Camera".
		string[] a = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		try
		{
			Do(a);
		}
		catch (Exception e)
		{
			Console.WriteLine("can't: " + (e.InnerException ?? e).Message);
		}
	}

	static void Do(string[] a)
	{
		switch (a.Length == 0 ? "" : a[0])
		{
			case "": break;
			case "load": Application.LoadLevel(int.Parse(a[1])); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(a[1]); break;
			case "pref":
				int n;
				if (int.TryParse(a[2], out n))
					PlayerPrefs.SetInt(a[1], n);
				else
					PlayerPrefs.SetString(a[1], a[2]);
				break;
			case "click": Click(Get(a[1])); break;
			case "send": Get(a[1]).SendMessage(a[2], a.Length > 3 ? Value(a[3]) : null); break;
			case "press": case "release": Press(Get(a[1]), a[0] == "press"); break;
			case "tilt": Input.acceleration = new Vector3(Number(a[1]), 0, 0); break;
			case "axis": Input.horizontal = Number(a[1]); break;
			case "set": Set(Get(a[1]), a[2].Split('.'), a[3]); break;
			case "enter": case "exit": Trigger(Get(a[1]), Get(a[2]), a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit"); break;
			case "hit": Touch(Get(a[1]), Get(a[2])); Touch(Get(a[2]), Get(a[1])); break;
			case "wait":
				for (int i = a.Length > 1 ? (int)Math.Round(Number(a[1]) * 60) : 1; i > 0; i--)
					Engine.Step();
				break;
			case "show": Show(Get(a[1])); break;
			default: Console.WriteLine("can't: no command " + a[0]); break;
		}
	}

	// An object of the scene, inactive too, by name or by path "Parent/Child".
	public static GameObject Get(string name)
	{
		GameObject g = GameObject.all.FirstOrDefault(o => o.Is(name));
		if (g == null)
			throw new ArgumentException("no object " + name);
		return g;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Value(string s)
	{
		int i;
		float f;
		if (int.TryParse(s, out i))
			return i;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : (object)s;
	}

	// A tap on a shown UI button, or on an object that takes pointer clicks.
	static void Click(GameObject g)
	{
		UnityEngine.UI.Button button = g.GetComponent<UnityEngine.UI.Button>();
		IPointerClickHandler handler = g.GetComponent<IPointerClickHandler>();
		if (!g.activeInHierarchy)
			Console.WriteLine(g.name + " is hidden");
		else if (button != null)
			button.onClick.Invoke();
		else if (handler != null)
			handler.OnPointerClick(new PointerEventData());
		else
			Console.WriteLine(g.name + " takes no click");
	}

	// Mouse (editor platforms) or finger down or up over the object as the HUD camera sees it, then a frame.
	static void Press(GameObject g, bool down)
	{
		Vector3 p = g.transform.position - GameObject.Find("hcamera").transform.position;
		Vector2 point = new Vector2(p.x, p.y);
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			Input.mousePosition = point;
			Input.mouse = down ? 1 : 3;
		}
		else if (down)
			Input.touches.Add(new UnityEngine.Touch { position = point, phase = TouchPhase.Began });
		else
			for (int i = 0; i < Input.touches.Count; i++)
				if (Input.touches[i].position.x == point.x && Input.touches[i].position.y == point.y)
					Input.touches[i] = new UnityEngine.Touch { position = point, phase = TouchPhase.Ended };
		Engine.Step();
	}

	static void Set(GameObject g, string[] member, string value)
	{
		object target = g.components.First(c => c.GetType().Name == member[0]);
		FieldInfo field = target.GetType().GetField(member[1]);
		PropertyInfo property = target.GetType().GetProperty(member[1]);
		Type type = field != null ? field.FieldType : property.PropertyType;
		object v;
		if (type == typeof(Vector3))
		{
			float[] xyz = value.Split(',').Select(Number).ToArray();
			v = new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		else
			v = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		if (field != null)
			field.SetValue(target, v);
		else
			property.SetValue(target, v);
	}

	// Both objects' scripts get the trigger message with the other's collider.
	static void Trigger(GameObject a, GameObject b, string message)
	{
		a.SendMessage(message, b.GetComponent<Collider>());
		b.SendMessage(message, a.GetComponent<Collider>());
	}

	// A's side of a contact: A's scripts and those of the object with the Rigidbody above A get enter, then stay.
	static void Touch(GameObject a, GameObject b)
	{
		Collision collision = new Collision { collider = b.GetComponent<Collider>() };
		collision.contacts = new[] { new ContactPoint { thisCollider = a.GetComponent<Collider>(), otherCollider = collision.collider } };
		Transform body = a.transform;
		while (body.parent != null && body.GetComponent<Rigidbody>() == null)
			body = body.parent;
		foreach (string message in new[] { "OnCollisionEnter", "OnCollisionStay" })
		{
			a.SendMessage(message, collision);
			if (body.gameObject != a && body.GetComponent<Rigidbody>() != null)
				body.SendMessage(message, collision);
		}
	}

	// Active state, position, and each component's public fields and properties.
	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? " active at " : " inactive at ") + g.transform.position);
		foreach (Component c in g.components)
		{
			var members = c.GetType().GetFields().Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + " " + Text(f.GetValue(c)))
				.Concat(c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
				.Select(p => p.Name + " " + Text(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
		}
	}

	static string Text(object v)
	{
		if (v is UnityEngine.Object && ((UnityEngine.Object)v).name != null)
			return ((UnityEngine.Object)v).name;
		if (v is Array)
			return "[" + string.Join(" ", ((Array)v).Cast<object>().Select(Text)) + "]";
		return v == null ? "null" : v.ToString();
	}
}
