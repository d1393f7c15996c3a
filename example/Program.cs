// The example does the engine's part: it loads a scene, then runs each step of its command line
// (see the README), feeding the scripts frames, taps and keys. Every result comes from the scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: SCENE [pref KEY VALUE | wait SECONDS | tap NAME | tap X Y | hold KEY SECONDS | place NAME X Y Z [ANGLE] | show NAME]...");
			return;
		}
		Host.BuildScene = Scenes.Build;
		Host.Load(args[0]);
		Steps(args.Skip(1).ToArray());
	}

	/// <summary>
	/// One cursor walks the arguments, each step taking its own operands: "tap 640 360 wait 1"
	/// presses at (640, 360), then runs 1 / 0.02 = 50 frames.
	/// </summary>
	public static void Steps(params string[] args)
	{
		int i = 0;
		bool IsNumber() => i < args.Length && float.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
		float Next() => float.Parse(args[i++], CultureInfo.InvariantCulture);
		while (i < args.Length)
		{
			string step = args[i++];
			if (step == "pref")
			{
				// Whole numbers go in as ints and everything else as strings, so GetInt reads "5"
				// as 5 but "1.5" as 0.
				if (int.TryParse(args[i + 1], out int value)) PlayerPrefs.SetInt(args[i], value);
				else PlayerPrefs.SetString(args[i], args[i + 1]);
				i += 2;
			}
			else if (step == "wait")
				Host.Run(Next());
			else if (step == "tap")
			{
				// Input.down lasts for this one frame only, so scripts see exactly one press; a
				// number here means a screen point, anything else an object name.
				Host.Press(IsNumber() ? new Vector2(Next(), Next()) : PointOf(args[i++]));
				Host.Frame();
				Host.Release();
			}
			else if (step == "hold")
			{
				// An unknown key name throws; "hold W 0.5" keeps the vertical axis at 1 for 25
				// frames.
				KeyCode key = Enum.Parse<KeyCode>(args[i++]);
				Host.Hold(key, true);
				Host.Run(Next());
				Host.Hold(key, false);
			}
			else if (step == "place")
			{
				Transform target = Host.Named(args[i++]).transform;
				target.position = new Vector3(Next(), Next(), Next());
				target.rotation = Quaternion.Euler(0, 0, IsNumber() ? Next() : 0);
			}
			else if (step == "show")
				Show(args[i++]);
			else
				throw new ArgumentException("unknown step: " + step);
		}
	}

	/// <summary>The centre of the object's collider as the camera sees it, or of its GUITexture.</summary>
	public static Vector2 PointOf(string name)
	{
		GameObject g = Host.Named(name);
		BoxCollider box = g.GetComponent<BoxCollider>();
		// The camera adds a screen point to its own position, so a Level1 box at (400, 360, 0)
		// under the camera at z -10 gives the point (400, 360).
		if (box)
			return box.transform.position + box.center - Camera.main.transform.position;
		// PlayBtn at (0.12, 0.33) with a 128 by 48 inset gives (217.6, 261.6) on a 1280 by 720
		// screen.
		Rect r = g.guiTexture.GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void Show(string name)
	{
		GameObject g = Host.Named(name);
		if (!g)
		{
			Console.WriteLine(name + ": not in the scene");
			return;
		}
		Console.WriteLine(name + ": position " + g.transform.position + ", active " + g.activeInHierarchy + ", parent " + Text(g.transform.parent));
		// DeclaredOnly leaves out inherited members such as gameObject and name, so only the
		// script's own fields and properties print.
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		foreach (Component c in Host.ComponentsOf(g).Where(c => !(c is Transform)))
		{
			Type type = c.GetType();
			var values = type.GetFields(flags).Select(f => f.Name + "=" + Text(f.GetValue(c)))
				.Concat(type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Text(p.GetValue(c))));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
		}
	}

	static string Text(object value) => value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
}
