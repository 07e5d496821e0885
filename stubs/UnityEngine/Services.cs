// Stand-in for UnityEngine's static services: Time, Input, Application, Screen, PlayerPrefs, Resources,
// Debug, Handheld, SystemInfo, and the attributes and enums the scripts name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, smoothDeltaTime, unscaledDeltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;

		internal static void ResetClock() { time = deltaTime = smoothDeltaTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			// smoothDeltaTime is just the current scaled step here, while Unity's is smoothed over
			// recent frames.
			deltaTime = smoothDeltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRate;
	}

	public enum KeyCode { None, Escape }

	/// <summary>The phone's sensors and touches, set by the host; touches and keys last one frame.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static readonly Gyroscope gyro = new Gyroscope();
		public static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void AddTouch(Vector2 position) { touches.Add(new Touch { position = position }); mousePosition = position; }
		internal static void EndFrame() { keysDown.Clear(); touches.Clear(); }
		internal static void Clear()
		{
			EndFrame();
			acceleration = mousePosition = Vector3.zero;
			gyro.enabled = false; gyro.rotationRate = Vector3.zero;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel(string name) { EngineHost.QueueLoad(name, false, null); }
		public static void LoadLevel(int index) { LoadLevel(EngineHost.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return Queue(name, false); }
		public static AsyncOperation LoadLevelAsync(int index) { return Queue(EngineHost.SceneName(index), false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Queue(name, true); }
		public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Queue(EngineHost.SceneName(index), true); }
		static AsyncOperation Queue(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.QueueLoad(name, additive, op);
			return op;
		}
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static int sleepTimeout = -2;
	}

	/// <summary>Saves kept in memory for the run of the host.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
		internal static Dictionary<string, object> Snapshot() { return new Dictionary<string, object>(values); }
		internal static void Restore(Dictionary<string, object> saved) { values = saved; }
	}

	public class TextAsset : Object
	{
		public string text;
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		/// <summary>A text file shipped under Resources/, else the prefab the host registered, else null.</summary>
		public static Object Load(string path)
		{
			foreach (string ext in new[] { ".json", ".txt", ".bytes" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return EngineHost.LoadPrefab(path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("[Warning] ", message); }
		public static void LogWarning(object message, Object context) { Write("[Warning] ", message); }
		public static void LogError(object message) { Write("[Error] ", message); }
		public static void LogError(object message, Object context) { Write("[Error] ", message); }
		public static void LogException(Exception ex) { Write("[Exception] ", ex); }
		/// <summary>
		/// Lines go to EngineHost.Logs rather than to a console, and the context argument is
		/// dropped; Unity uses it to highlight the object in the editor.
		/// </summary>
		static void Write(string kind, object message)
		{
			string line = kind + message;
			EngineHost.Logs.Add(line);
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { EngineHost.Vibrations++; }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed identifier that is the same for every run, where Unity gives a value particular
		/// to the device.
		/// </summary>
		public static string deviceUniqueIdentifier = "example-device-0001";
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
