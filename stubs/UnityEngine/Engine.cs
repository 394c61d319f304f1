// Stand-in for the Unity engine (the host program): time, input, log, GUI, settings and saved data,
// with only the members that the game's scripts, the example and the tests use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	// deltaTime and time are scaled by timeScale.
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Input {
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == Host.m_Key;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Buttons and labels are not drawn: their texts are kept for the host, and a button is pressed
	// through Host.Click.
	public static class GUI {
		public static bool Button(Rect position, string text) { return Host.Gui(text, true); }
	}

	public class GUILayoutOption {
	}

	public static class GUILayout {
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { Host.Gui(text, false); }
		public static bool Button(string text, params GUILayoutOption[] options) { return Host.Gui(text, true); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
	}

	public static class RenderSettings {
		public static bool fog;
	}

	public enum RuntimePlatform {
		Android
	}

	public static class Application {
		// This is an Android game: the stand-in always runs as Android.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void Quit() { Host.Quitting = true; }
	}

	// Kept in PlayerPrefs.txt beside the program, one "key=value" a line, so a later run sees them.
	public static class PlayerPrefs {
		static Dictionary<string, string> m_Prefs;

		static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Prefs {
			get {
				if (m_Prefs == null) {
					m_Prefs = new Dictionary<string, string>();
					if (File.Exists(FilePath)) {
						foreach (string line in File.ReadAllLines(FilePath)) {
							int at = line.IndexOf('=');
							m_Prefs[line.Substring(0, at)] = line.Substring(at + 1);
						}
					}
				}
				return m_Prefs;
			}
		}

		public static int GetInt(string key, int defaultValue) {
			string value;
			return Prefs.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value) {
			Prefs[key] = value;
			Save();
		}

		public static void DeleteKey(string key) {
			Prefs.Remove(key);
			Save();
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Prefs) {
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	// Text assets of the game's Resources folder, copied beside the program.
	public static class Resources {
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) {
				return null;
			}
			TextAsset asset = new TextAsset();
			asset.name = path;
			asset.text = File.ReadAllText(file);
			return asset;
		}
	}
}
