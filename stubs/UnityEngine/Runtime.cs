// Stand-in for Unity's runtime services: Time, Application (paths, log event), PlayerPrefs kept in a file,
// Debug, Input, Screen, SystemInfo, JsonUtility (handing on to Newtonsoft.Json), Resources, AsyncOperation.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Alpha1 = 49, Home = 278, Menu = 319, F1 = 282, Mouse0 = 323 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Time
	{
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Log(string condition, string stack, LogType type) { logMessageReceived?.Invoke(condition, stack, type); }

		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static int targetFrameRate { get; set; } = 30;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// The project's streaming assets (src/Assets/StreamingAssets), or UNITY_STREAMING_ASSETS.
		public static string streamingAssetsPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS");
				if (!string.IsNullOrEmpty(env)) return env;
				for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "src", "Assets", "StreamingAssets");
					if (Directory.Exists(p)) return p;
				}
				return Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
			}
		}
		public static string dataPath { get { return Path.GetDirectoryName(streamingAssetsPath); } }

		/// The player's own writable folder, or UNITY_PERSISTENT_DATA.
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "liars-dice");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static bool isQuitting { get; private set; }
		public static void Quit() { isQuitting = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static AsyncOperation LoadLevelAsync(string level) { Debug.Log("LoadLevel " + level); return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values == null)
					s_values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return s_values;
			}
		}
		/// Forgets what was read, so that the next call reads the file again (a new start of the player).
		public static void Reload() { s_values = null; }
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented)); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static string GetString(string key, string def = "") { return Values.TryGetValue(key, out string v) ? v : def; }
		public static int GetInt(string key, int def = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : def; }
		public static float GetFloat(string key, float def = 0f) { return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : def; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
	}

	public static class Debug
	{
		/// Where the log goes; null keeps it quiet. The player points it at a file or stderr.
		public static TextWriter Output = Console.Error;
		static void Write(LogType type, object msg)
		{
			string s = msg == null ? "Null" : msg.ToString();
			Output?.WriteLine("[" + type + "] " + s);
			Application.Log(s, type == LogType.Log ? "" : Environment.StackTrace, type);
		}
		public static void Log(object msg, Object context = null) { Write(LogType.Log, msg); }
		public static void LogWarning(object msg, Object context = null) { Write(LogType.Warning, msg); }
		public static void LogError(object msg, Object context = null) { Write(LogType.Error, msg); }
		public static void LogException(Exception e) { Write(LogType.Exception, e); }
		public static void Assert(bool condition, string msg = null) { if (!condition) Write(LogType.Assert, msg ?? "Assertion failed"); }
	}

	public static class StackTraceUtility
	{
		public static string ExtractStackTrace() { return Environment.StackTrace; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string deviceModel { get { return "Player"; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public static class JsonUtility
	{
		class FieldsOnly : DefaultContractResolver
		{
			protected override List<System.Reflection.MemberInfo> GetSerializableMembers(Type t)
			{
				return t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Cast<System.Reflection.MemberInfo>().ToList();
			}
		}
		static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly(), NullValueHandling = NullValueHandling.Include };
		public static string ToJson(object o) { return JsonConvert.SerializeObject(o, s_settings); }
		public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, s_settings); }
		public static void FromJsonOverwrite(string json, object target) { JsonConvert.PopulateObject(json, target, s_settings); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		internal override bool KeepWaiting { get { return !isDone; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	/// The project keeps no Resources folder: every asset comes from the streaming-assets bundles.
	public static class Resources
	{
		public static Object Load(string path) { return null; }
		public static T Load<T>(string path) where T : Object { return null; }
		public static Object[] LoadAll(string path) { return new Object[0]; }
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { isDone = true, progress = 1f }; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}
}
