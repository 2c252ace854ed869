/*
 * Turns a text script into player input for the engine. Each line that is not blank or a # comment
 * is split into words and dispatched on its first word. A command either sets input state (keys,
 * tilt, mouse, mic) or drives frames through Engine so the game sees the change. Touch, Click,
 * Swipe and Tap each add their input and then step exactly the frames a press and release need,
 * always as finger 0. Find, Call and Show look up scene objects by name and use reflection to
 * invoke public methods or list public fields. Every command except wait is echoed with the
 * current game time, so the log interleaves with the game's own output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the player's part: one command a line (wait, hold, release, press, tilt, touch, swipe,
/// click, mouse, tap, mic, call, show, load), each printed with the time before it runs.
/// </summary>
public class Runner
{
	/// <summary>
	/// Parsing and printing use the invariant culture, so "0.5" always means one half and times
	/// print with a dot, whatever the machine's locale.
	/// </summary>
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	public void Load (string scene)
	{
		Print("load " + scene);
		Application.LoadLevel(scene);
	}

	public void RunFile (string path)
	{
		// Lines run in file order, and an exception from any line stops the rest.
		foreach (string line in File.ReadAllLines(path)) Execute(line);
	}

	public void RunScript (string script)
	{
		// Only '\n' splits lines here; a trailing '\r' from Windows line ends is removed by the
		// Trim in Execute.
		foreach (string line in script.Split('\n')) Execute(line);
	}

	static void Print (string text)
	{
		// At Time.time 1.25, "press Space" prints as "[1.250] > press Space".
		System.Console.WriteLine("[" + Time.time.ToString("0.000", inv) + "] > " + text);
	}

	static float F (string s) { return float.Parse(s, inv); }

	public void Execute (string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with # are comments and do nothing.
		if (line.Length == 0 || line.StartsWith("#")) return;
		// A null separator splits on any whitespace and empty entries are dropped, so "tilt  0 1
		// 0" gives four parts. A command with too few arguments throws IndexOutOfRangeException.
		string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (p[0] != "wait") Print(line);
		switch (p[0]) {
		// Runs that many whole frames. hold, release, tilt, mic and mouse only set state, so a
		// later command that runs frames is needed before the game sees them.
		case "wait": Engine.Run(int.Parse(p[1])); break;
		case "hold": Input.Hold(Key(p[1])); break;
		case "release": Input.Release(Key(p[1])); break;
		// Runs one frame at once, so the press falls inside a frame.
		case "press": Input.Press(Key(p[1])); Engine.Frame(); break;
		case "tilt": Input.acceleration = new Vector3(F(p[1]), F(p[2]), F(p[3])); break;
		case "mic": Microphone.level = F(p[1]); break;
		case "touch": Touch(new Vector2(F(p[1]), F(p[2]))); break;
		case "mouse": Input.mousePosition = new Vector3(F(p[1]), F(p[2]), 0f); break;
		case "click": Click(new Vector2(F(p[1]), F(p[2]))); break;
		case "swipe": Swipe(new Vector2(F(p[1]), F(p[2])), new Vector2(F(p[3]), F(p[4])), int.Parse(p[5])); break;
		case "tap": Tap(p[1]); break;
		case "call": Call(p[1], p[2], p.Skip(3).ToArray()); break;
		case "show": System.Console.WriteLine(Show(p[1])); break;
		// The line was already echoed above, so unlike Load this prints nothing more.
		case "load": Application.LoadLevel(p[1]); break;
		default: throw new ArgumentException("unknown command: " + line);
		}
	}

	static KeyCode Key (string name)
	{
		// A lone digit names a top-row key, so "3" becomes Alpha3. Other names match KeyCode
		// ignoring case, so "space" gives Space; an unknown name throws ArgumentException.
		if (name.Length == 1 && char.IsDigit(name[0])) name = "Alpha" + name;
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	/// <summary>A finger down for one frame and up the next.</summary>
	public static void Touch (Vector2 at)
	{
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = at, phase = TouchPhase.Began });
		Engine.Frame();
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = at, phase = TouchPhase.Ended });
		Engine.Frame();
	}

	/// <summary>The mouse pressed for one frame and released the next.</summary>
	public static void Click (Vector2 at)
	{
		Input.mousePosition = at;
		Input.SetMouseButton(true);
		Engine.Frame();
		Input.SetMouseButton(false);
		Engine.Frame();
	}

	/// <summary>A finger (and the mouse) drawn from one point to another over the given frames.</summary>
	public static void Swipe (Vector2 from, Vector2 to, int frames)
	{
		// There is always at least one move step. With frames 2 from (0,0) to (100,0), the touch
		// begins at 0, moves to 50 and then 100 (each delta 50), and ends at 100. That takes four
		// frames in all, with the mouse button held throughout.
		frames = Math.Max(frames, 1);
		Vector2 last = from;
		Input.mousePosition = from;
		Input.SetMouseButton(true);
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = from, phase = TouchPhase.Began });
		Engine.Frame();
		for (int i = 1; i <= frames; i++) {
			Vector2 at = Vector2.Lerp(from, to, (float)i / frames);
			Input.mousePosition = at;
			Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = at, deltaPosition = at - last, phase = TouchPhase.Moved });
			last = at;
			Engine.Frame();
		}
		Input.SetMouseButton(false);
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = to, phase = TouchPhase.Ended });
		Engine.Frame();
	}

	/// <summary>Touches and clicks an object at once, where the camera that shows its layer sees it: one press.</summary>
	public static void Tap (string name)
	{
		GameObject go = Find(name);
		Collider c = go.GetComponent<Collider>();
		// Aims at the collider's bounds centre when there is a collider, else at the transform's
		// origin.
		Vector3 world = c != null ? c.bounds.center : go.transform.position;
		// Considers the enabled cameras on active objects whose culling mask holds the object's
		// layer bit (layer 5 needs bit 32), and takes the one with the highest depth. When none
		// qualifies, Camera.main is used.
		Camera cam = Engine.SceneObjects().Select(o => o.activeSelf ? o.GetComponent<Camera>() : null)
			.Where(k => k != null && k.enabled && (k.cullingMask & (1 << go.layer)) != 0)
			.OrderByDescending(k => k.depth).FirstOrDefault() ?? Camera.main;
		Vector3 screen = cam.WorldToScreenPoint(world);
		Input.mousePosition = screen;
		Input.SetMouseButton(true);
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = screen, phase = TouchPhase.Began });
		Engine.Frame();
		Input.SetMouseButton(false);
		Input.AddTouch(new UnityEngine.Touch { fingerId = 0, position = screen, phase = TouchPhase.Ended });
		Engine.Frame();
	}

	/// <summary>An object by name or path, active or not.</summary>
	public static GameObject Find (string name)
	{
		// GameObject.Find is tried first and accepts a path. The fallback matches the exact name
		// over all scene objects, inactive ones included, and the first match wins.
		GameObject go = GameObject.Find(name) ?? Engine.SceneObjects().FirstOrDefault(o => o.name == name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>A caller's public call: OBJECT COMPONENT.METHOD [ARGS], the arguments read as the method's parameter types.</summary>
	public static object Call (string objectName, string componentMethod, string[] args)
	{
		string[] parts = componentMethod.Split('.');
		// The component is matched by class name without namespace, and First throws
		// InvalidOperationException when none matches. A componentMethod without a dot throws
		// IndexOutOfRangeException.
		Component c = Find(objectName).GetComponents<Component>().First(k => k.GetType().Name == parts[0]);
		// Overloads are told apart only by argument count; among same-count methods, the first
		// that reflection returns is used.
		MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.First(k => k.Name == parts[1] && k.GetParameters().Length == args.Length);
		object[] values = m.GetParameters().Select((q, i) => Convert(args[i], q.ParameterType)).ToArray();
		object result = m.Invoke(c, values);
		if (result != null) System.Console.WriteLine("  = " + result);
		return result;
	}

	static object Convert (string s, Type t)
	{
		// Enums parse by member name, ignoring case. Everything else goes through ChangeType with
		// the invariant culture, so "2.5" becomes 2.5f for a float parameter.
		if (t.IsEnum) return Enum.Parse(t, s, true);
		return System.Convert.ChangeType(s, t, inv);
	}

	/// <summary>Active state, position and the public fields of each component.</summary>
	public static string Show (string name)
	{
		GameObject go = Find(name);
		var text = new List<string> { go.name + " active=" + go.activeSelf + " position=" + go.transform.position + " layer=" + go.layer };
		foreach (Component c in go.GetComponents<Component>()) {
			// Transform is skipped because its position is already on the first line.
			if (c is Transform) continue;
			IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Select(f => f.Name + "=" + Value(f.GetValue(c)));
			text.Add("  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
		return string.Join("\n", text);
	}

	static string Value (object v)
	{
		if (v == null) return "null";
		// A Unity object prints by name, or as null when it tests false.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		// A collection shows only its count, so a list of three prints "[3]". Strings are not
		// ICollection and print whole.
		if (v is System.Collections.ICollection list) return "[" + list.Count + "]";
		return System.Convert.ToString(v, inv);
	}
}
