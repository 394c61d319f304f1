// The stand-in's own class for the host's part of the Unity player: it keeps the scene's objects
// and runs one frame at a time in Unity's call order. No rendering, layout or physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		// Unscaled seconds a frame; one FixedUpdate a frame, at Unity's fixed step.
		public const float FRAME_TIME = 0.02f;

		public static bool Quitting;
		// The texts of the buttons and labels drawn in the last frame.
		public static List<string> GuiText = new List<string>();

		static List<GameObject> m_Objects = new List<GameObject>();
		static List<GameObject> m_Destroyed = new List<GameObject>();
		static List<Tuple<float, MonoBehaviour, string>> m_Invokes = new List<Tuple<float, MonoBehaviour, string>>();
		static Dictionary<string, MethodInfo> m_Methods = new Dictionary<string, MethodInfo>();
		static string m_PendingClick, m_Click;
		static KeyCode m_PendingKey;
		internal static KeyCode m_Key;

		public static GameObject[] Objects { get { return m_Objects.ToArray(); } }

		public static void Frame() {
			m_Key = m_PendingKey;
			m_PendingKey = KeyCode.None;
			Time.deltaTime = FRAME_TIME * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts(null)) {
				if (!script.m_Started) {
					script.m_Started = true;
					Call(script, "Start");
				}
			}
			Send(null, "FixedUpdate");
			Send(null, "Update");
			Send(null, "LateUpdate");
			foreach (GameObject go in Objects) {
				if (go.camera != null && go.camera.enabled) {
					Send(go, "OnPreRender");
					Send(go, "OnPostRender");
				}
			}
			GuiText.Clear();
			m_Click = m_PendingClick;
			m_PendingClick = null;
			Send(null, "OnGUI");
			m_Click = null;
			foreach (Tuple<float, MonoBehaviour, string> due in m_Invokes.ToArray()) {
				if (due.Item1 <= Time.time) {
					m_Invokes.Remove(due);
					Call(due.Item2, due.Item3);
				}
			}
			foreach (GameObject go in m_Destroyed) {
				Remove(go);
				go.transform.parent = null;
			}
			m_Destroyed.Clear();
			m_Key = KeyCode.None;
		}

		// Empties the scene and starts time, input and settings over.
		public static void Clear() {
			m_Objects.Clear();
			m_Destroyed.Clear();
			m_Invokes.Clear();
			GuiText.Clear();
			m_PendingClick = null;
			m_PendingKey = KeyCode.None;
			Quitting = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.acceleration = Vector3.zero;
			RenderSettings.fog = false;
		}

		public static void Tilt(Vector3 acceleration) {
			Input.acceleration = acceleration;
		}

		// Held down in the next frame.
		public static void PressKey(KeyCode key) {
			m_PendingKey = key;
		}

		// In the next frame, the first GUI button whose text starts with this text is pressed.
		public static void Click(string text) {
			m_PendingClick = text;
		}

		// Takes an object and its children out of the scene, so that it serves only as a prefab.
		public static void Prefab(GameObject go) {
			Remove(go);
		}

		// The instance method of that name and argument count, private ones and base classes too.
		public static MethodInfo Method(object target, string name, int argCount) {
			string key = target.GetType().FullName + "." + name + "/" + argCount;
			MethodInfo found;
			if (!m_Methods.TryGetValue(key, out found)) {
				for (Type t = target.GetType(); t != null && found == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == argCount) {
							found = m;
						}
					}
				}
				m_Methods[key] = found;
			}
			return found;
		}

		// Like Unity, an exception in a script is logged and the frame goes on.
		internal static bool Call(object target, string name, params object[] args) {
			MethodInfo m = Method(target, name, args.Length);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void Add(GameObject go) {
			m_Objects.Add(go);
		}

		internal static void Destroy(GameObject go) {
			m_Destroyed.Add(go);
		}

		internal static void Invoke(MonoBehaviour script, string name, float time) {
			m_Invokes.Add(Tuple.Create(Time.time + time, script, name));
		}

		internal static bool Gui(string text, bool button) {
			GuiText.Add(text);
			if (button && m_Click != null && text.StartsWith(m_Click)) {
				m_Click = null;
				return true;
			}
			return false;
		}

		static void Remove(GameObject go) {
			foreach (Transform child in go.transform) {
				Remove(child.gameObject);
			}
			m_Objects.Remove(go);
		}

		// The enabled scripts of one object, or of the whole scene.
		static List<MonoBehaviour> Scripts(GameObject only) {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in only == null ? Objects : new GameObject[] { only }) {
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
					if (script.enabled) {
						scripts.Add(script);
					}
				}
			}
			return scripts;
		}

		static void Send(GameObject only, string name) {
			foreach (MonoBehaviour script in Scripts(only)) {
				if (script.m_Started) {
					Call(script, name);
				}
			}
		}
	}
}
