// Stand-in for the Unity engine (not rebuilt): the frame loop, scene loading and the static
// services (Time, Input, Screen, Application, Resources, PlayerPrefs, Debug, Physics). The host,
// the example or a test, registers the scene builders and assets, sets the input and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// Scene builders by name: each makes the objects that the scene holds.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static bool loading;
		internal static bool buildingAsset;
		internal static string pendingLevel;

		/// <summary>
		/// One frame: a pending scene load first, then Start for each new behaviour, Update, the
		/// Invokes that are due and OnGUI.
		/// </summary>
		public static void Frame(float delta)
		{
			if (pendingLevel != null) {
				Load();
			}
			Time.deltaTime = delta * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("Start");
			Send("Update");
			foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(invoke);
				if (invoke.target) {
					invoke.target.Call(invoke.method);
				}
			}
			Send("OnGUI");
			Input.down.Clear();
			GUI.clicked = null;
		}

		/// <summary>
		/// Empties the scene, kept objects too, and puts the engine's own state back as at start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.Where(g => g.transform.parent == null).ToList()) {
				Object.Destroy(gameObject);
			}
			invokes.Clear();
			pendingLevel = null;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.axes.Clear();
			PlayerPrefs.DeleteAll();
		}

		private static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject gameObject in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) {
				Object.Destroy(gameObject);
			}
			loading = true;
			try {
				scenes[level]();
			} finally {
				loading = false;
			}
			foreach (GameObject gameObject in objects.Where(g => g.transform.parent == null).ToList()) {
				gameObject.Wake();
			}
		}

		private static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
				// Update and OnGUI come only after a behaviour's Start.
				if (!behaviour.live || behaviour.started != (message != "Start")) {
					continue;
				}
				behaviour.started = true;
				behaviour.Call(message);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;

		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}
	}

	/// <summary>
	/// The host presses and releases buttons and moves axes; a press counts as "down" for the next
	/// frame only.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static float GetAxisRaw(string axisName)
		{
			return GetAxis(axisName);
		}

		public static void SetButton(string buttonName, bool pressed)
		{
			if (!pressed) {
				held.Remove(buttonName);
			} else if (held.Add(buttonName)) {
				down.Add(buttonName);
			}
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}
	}

	public static class Screen
	{
		public static int width = 1200;
		public static int height = 800;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;

		public static void OpenURL(string url)
		{
			Debug.Log("Application: open " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application: quit");
		}

		/// <summary>
		/// The scene loads at the start of the next frame, as Unity loads it after this frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			assets.TryGetValue(path, out Object asset);
			return asset;
		}

		/// <summary>
		/// For the host: builds an asset, such as a prefab, outside the scene, where its behaviours
		/// do not run, and keeps it under the path.
		/// </summary>
		public static void Register(string path, Func<Object> build)
		{
			Engine.buildingAsset = true;
			try {
				assets[path] = build();
			} finally {
				Engine.buildingAsset = false;
			}
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}
