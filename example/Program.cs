// The start: plays Unity's part for the game's scripts. It loads a scene built in code (Scenes.cs),
// then runs the frame loop on typed commands until the input ends or the game quits.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Instance members of any visibility, so get and set reach private fields such as
	/// CircleMesh._angle; static members are not found with these flags.
	/// </summary>
	const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Main(string[] args) {
		// Parsing and formatting that go by the thread's culture then default to the invariant
		// culture, so "0.5" and printed positions use a dot on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// The first argument names the scene, "game" when there is none; an unknown name throws
		// from Scenes.Load before the loop starts, which ends the program.
		Scenes.Load(args.Length > 0 ? args[0] : "game");
		string line;
		// Quitting is checked before each read, so a command that makes the game quit ends the
		// program without waiting for more input; the end of input ends it too.
		while (!Host.Quitting && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Run(string line) {
		// At most four words, the fourth keeping the rest of the line: "set Wave
		// Transform.localPosition (0, 0, 10)" gives w[3] = "(0, 0, 10)", spaces and all.
		string[] w = line.Trim().Split(new char[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		// A missing word (index out of range), a bad number, an unknown object or a failing script
		// is printed as one error line, and the next command still runs.
		try {
			switch (w[0]) {
				case "frames":
					// Stops early when a frame makes the game quit.
					for (int i = int.Parse(w[1]); i > 0 && !Host.Quitting; i--) {
						Host.Frame();
					}
					break;
				case "tilt":
					// The three words are joined back into "x,y,z" so that the Vector3 branch of
					// Convert parses them, e.g. "tilt 0.25 -0.5 0".
					Host.Tilt((Vector3)Convert(w[1] + "," + w[2] + "," + w[3], typeof(Vector3)));
					break;
				case "key":
					Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					break;
				case "click":
					// Takes the trimmed line after the five letters of "click" rather than w[1],
					// so a name with spaces stays whole.
					Host.Click(line.Trim().Substring(5).Trim());
					break;
				case "send":
					Send(Find(w[1]), w[2], w.Length > 3 ? w[3] : null);
					break;
				case "play":
					Find(w[1]).animation.Play(w[2]);
					break;
				case "stop":
					Find(w[1]).animation.Stop();
					break;
				case "set":
					Member(Find(w[1]), w[2], w[3]);
					break;
				case "get":
					Console.WriteLine(Member(Find(w[1]), w[2], null));
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command " + w[0]);
					break;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>
	/// Unlike GameObject.Find, a missing object throws here, so the command reports the name
	/// instead of failing later on null.
	/// </summary>
	static GameObject Find(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			throw new ArgumentException("no object named " + name);
		}
		return go;
	}

	// The argument takes the type of the receiving method's parameter, as the caller's code would pass it.
	static void Send(GameObject go, string method, string arg) {
		// With no argument the message goes out with no parameter.
		if (arg == null) {
			go.SendMessage(method);
			return;
		}
		// The first script for which Host.Method finds a method of that name decides the
		// argument's type, e.g. "2" becomes an int for a method taking an int; the message itself
		// still goes to every script.
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
			MethodInfo m = Host.Method(script, method, 1);
			if (m != null) {
				go.SendMessage(method, Convert(arg, m.GetParameters()[0].ParameterType));
				return;
			}
		}
		// No script matched, so the text goes as a string.
		go.SendMessage(method, arg);
	}

	// "Component.member[.member]": gets it, or sets it to value, as the inspector does.
	static object Member(GameObject go, string path, string value) {
		// E.g. "RoleLogic.m_CurrentAnimEvent.m_bKillingWithWave": the first name picks the
		// component by class name, the middle ones are read in turn, and the last is read or set.
		string[] names = path.Split('.');
		object target = go.GetComponent(names[0]);
		if (target == null) {
			throw new ArgumentException(go.name + " has no " + names[0]);
		}
		for (int i = 1; i < names.Length - 1; i++) {
			target = Get(target, names[i]);
		}
		string last = names[names.Length - 1];
		if (value == null) {
			return Get(target, last);
		}
		// A field wins over a property of the same name; a name that is neither leaves p null, and
		// the resulting exception reaches Run, which prints it.
		FieldInfo f = target.GetType().GetField(last, ALL);
		if (f != null) {
			f.SetValue(target, Convert(value, f.FieldType));
		} else {
			PropertyInfo p = target.GetType().GetProperty(last, ALL);
			p.SetValue(target, Convert(value, p.PropertyType), null);
		}
		return null;
	}

	static object Get(object target, string name) {
		FieldInfo f = target.GetType().GetField(name, ALL);
		// The same lookup as the set branch: field first, then property.
		return f != null ? f.GetValue(target) : target.GetType().GetProperty(name, ALL).GetValue(target, null);
	}

	static object Convert(string text, Type type) {
		if (type.IsEnum) {
			return Enum.Parse(type, text);
		}
		if (type == typeof(Vector3)) {
			// Accepts "(x, y, z)" or "x,y,z": the brackets are trimmed, the parts are split on
			// commas and parsed invariantly, and float.Parse allows spaces around each number.
			string[] p = text.Trim('(', ')').Split(',');
			return new Vector3(Float(p[0]), Float(p[1]), Float(p[2]));
		}
		// Other types, such as bool from "true" or int from "3", go through ChangeType; a type
		// that isn't IConvertible throws.
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static float Float(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// One line per object in Host.Objects order, e.g. "Death (0.0, 0.0, -34.0) hidden" in the game
	/// scene, then the GUI text joined by " | ".
	/// </summary>
	static void Show() {
		foreach (GameObject go in Host.Objects) {
			string line = go.name + " " + go.transform.position;
			if (go.renderer != null) {
				line += go.renderer.enabled ? " shown" : " hidden";
			}
			if (go.animation != null) {
				foreach (AnimationState state in go.animation) {
					if (go.animation.IsPlaying(state.name)) {
						line += " playing " + state.name;
					}
				}
			}
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) {
				line += " label \"" + label.text + "\"";
			}
			Console.WriteLine(line);
		}
		Console.WriteLine("GUI: " + string.Join(" | ", Host.GuiText.ToArray()));
	}
}
