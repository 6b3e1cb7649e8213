// Stand-in for Unity's engine services: Time, Application, PlayerPrefs (kept in a file), Resources, Debug, Input, Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Unity reads the wall clock here, which moves even within a frame. This returns the
		/// summed dt of the frames run so far, so it only advances between frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void BeginFrame (float dt)
		{
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset ()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
			timeScale = 1f;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, tvOS = 31 }

	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }

	public sealed class Application
	{
		/// <summary>WindowsPlayer (a desktop player) unless GAME_PLATFORM names another.</summary>
		public static RuntimePlatform platform {
			get {
				RuntimePlatform p;
				string v = Environment.GetEnvironmentVariable ("GAME_PLATFORM");
				return !string.IsNullOrEmpty (v) && Enum.TryParse (v, true, out p) ? p : RuntimePlatform.WindowsPlayer;
			}
		}
		/// <summary>
		/// This is always English, where Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>GAME_DATA_DIR, or a folder under the user's home.</summary>
		public static string persistentDataPath {
			get {
				string d = Environment.GetEnvironmentVariable ("GAME_DATA_DIR");
				if (string.IsNullOrEmpty (d)) d = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".island-survival");
				Directory.CreateDirectory (d);
				return d;
			}
		}
		public static int targetFrameRate { get; set; } = -1;
		public static bool quitRequested { get; private set; }
		public static void OpenURL (string url)
		{
			Host.openedUrls.Add (url);
			Console.WriteLine ("[open url] " + url);
		}
		/// <summary>
		/// This only raises quitRequested and the program keeps running, where Unity closes the
		/// player.
		/// </summary>
		public static void Quit () { quitRequested = true; }
	}

	/// <summary>A real key-value store kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Reload () { values = null; }

		static Dictionary<string, string> Values {
			get {
				string path = FilePath;
				if (values == null || loadedFrom != path) {
					loadedFrom = path;
					values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (path)) : new Dictionary<string, string> ();
				}
				return values;
			}
		}
		/// <summary>
		/// Every set writes the whole file at once. Unity keeps changes in memory and writes them
		/// on Save or when the application quits.
		/// </summary>
		static void Set (string key, string v) { Values [key] = v; Save (); }
		public static void Save () { File.WriteAllText (FilePath, JsonSerializer.Serialize (Values)); }

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { if (Values.Remove (key)) Save (); }
		public static void SetInt (string key, int value) { Set (key, "i:" + value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, "s:" + value); }
		public static int GetInt (string key, int defaultValue = 0)
		{
			string v; int r;
			return Values.TryGetValue (key, out v) && v.StartsWith ("i:") && int.TryParse (v.Substring (2), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}
		public static string GetString (string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue (key, out v) && v.StartsWith ("s:") ? v.Substring (2) : defaultValue;
		}
	}

	public sealed class Resources
	{
		/// <summary>A prefab the host registered under the path, or null, as Unity gives for a missing asset.</summary>
		public static Object Load (string path)
		{
			Object a;
			if (Host.assets.TryGetValue (path, out a)) return a;
			return Host.Prefab (path);
		}
		/// <summary>Art that nothing registered is a blank placeholder named after the path.</summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			Object a;
			if (Host.assets.TryGetValue (path, out a) && systemTypeInstance.IsInstanceOfType (a)) return a;
			if (systemTypeInstance == typeof (GameObject)) return Host.Prefab (path);
			// Unity's Resources.Load gives null for a missing path. Here Sprite, AudioClip,
			// Texture and Material never come back null, while other types still do.
			return Placeholder (systemTypeInstance, path);
		}
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }

		internal static Object Placeholder (Type t, string path)
		{
			Object a;
			if (Host.assets.TryGetValue (path, out a) && t.IsInstanceOfType (a)) return a;
			if (!(typeof (Sprite).IsAssignableFrom (t) || typeof (AudioClip).IsAssignableFrom (t) || typeof (Texture).IsAssignableFrom (t) || typeof (Material).IsAssignableFrom (t))) return null;
			a = (Object)Activator.CreateInstance (t, true);
			a.name = path;
			Host.assets [path] = a;
			return a;
		}
	}

	public sealed class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		public static void LogException (Exception e) { Console.WriteLine ("Exception: " + e); }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public sealed class Input
	{
		public static bool GetKey (KeyCode key) { return Host.keys.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return Host.keysDown.Contains (key); }
		/// <summary>Horizontal / Vertical from the arrow keys and WASD, without smoothing.</summary>
		public static float GetAxis (string axisName)
		{
			if (axisName == "Horizontal") return (GetKey (KeyCode.RightArrow) || GetKey (KeyCode.D) ? 1f : 0f) - (GetKey (KeyCode.LeftArrow) || GetKey (KeyCode.A) ? 1f : 0f);
			if (axisName == "Vertical") return (GetKey (KeyCode.UpArrow) || GetKey (KeyCode.W) ? 1f : 0f) - (GetKey (KeyCode.DownArrow) || GetKey (KeyCode.S) ? 1f : 0f);
			return 0f;
		}
		public static Vector3 mousePosition { get { return Host.mousePos; } }
		/// <summary>
		/// Only button 0 is ever down here, while Unity also reports the right (1) and middle (2)
		/// buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && Host.mouse; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && Host.mouseUp; }
	}

	public sealed class Screen
	{
		/// <summary>
		/// This is a fixed 1280 by 720, where Unity reports the real window or screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
