// Stand-in for the Unity engine: the frame loop, time, level loading, saved preferences, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The frame loop that the host drives.
	public static class Engine
	{
		public static float time;
		// Builds scene n; set by the host.
		public static Action<int> buildScene;
		static int pending = -1;
		static bool inFrame;

		// One frame of 1/60 s: Start, Update, LateUpdate, due Invokes and coroutines, then input moves on.
		public static void Step()
		{
			inFrame = true;
			Time.timeSinceLevelLoad += Time.deltaTime;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				b.Call("Update");
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				b.Call("LateUpdate");
			MonoBehaviour.RunDue();
			Input.NextFrame();
			inFrame = false;
			LoadPending();
		}

		static List<MonoBehaviour> Live()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		// A level asked for during a frame is loaded when the frame ends.
		public static void Load(int level)
		{
			pending = level;
			if (!inFrame)
				LoadPending();
		}

		static void LoadPending()
		{
			int level = pending;
			pending = -1;
			if (level < 0)
				return;
			GameObject.all.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			buildScene(level);
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		public static float timeSinceLevelLoad;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel;
		// Set by Quit; the host stops reading commands.
		public static bool quit;

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Engine.Load(index);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) ? v as string ?? "" : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// An asset named after the path, when a file Resources/<path>.<any extension> stands beside the program; else null.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}
