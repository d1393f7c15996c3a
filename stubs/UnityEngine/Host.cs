// Stand-in for the Unity engine (not the engine itself): the frame loop that a host program drives,
// with time, scene loading, input, screen, saved preferences, the console and immediate-mode buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host-facing side of the stand-in: the example and the tests build scenes and run frames through it.</summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;
		/// <summary>Makes the objects of the named scene; set by the host.</summary>
		public static Action<string> BuildScene = name => { };

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static string pendingLevel;
		static double now;
		static int frame;
		static readonly List<(MonoBehaviour owner, double due, int frame, IEnumerator routine, Action call)> waiting = new List<(MonoBehaviour, double, int, IEnumerator, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Unloads the scene's objects (statics stay) and builds the named scene.</summary>
		public static void Load(string name)
		{
			Unload();
			Application.loadedLevelName = name;
			Console.WriteLine("Loaded scene \"" + name + "\"");
			BuildScene(name);
		}

		/// <summary>A fresh start: empty scene, no saved preferences, time running, no input.</summary>
		public static void Reset()
		{
			Unload();
			pendingLevel = null;
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			Input.held = Input.down = false;
			Input.keys.Clear();
		}

		/// <summary>The scene's object of that name, active or not.</summary>
		public static GameObject Named(string name) => scene.FirstOrDefault(g => g.name == name);

		public static IEnumerable<Component> ComponentsOf(GameObject g) => g.components;

		static void Unload()
		{
			foreach (GameObject g in scene)
				g.destroyed = true;
			scene.Clear();
			waiting.Clear();
		}

		public static void Press(Vector2 point)
		{
			Input.point = point;
			Input.held = Input.down = true;
		}

		public static void Release() { Input.held = false; }

		public static void Hold(KeyCode key, bool held)
		{
			if (held) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		public static void Frame()
		{
			Run("Start", b => !b.started, b => b.started = true);
			Run("FixedUpdate", b => b.started, null);
			Run("Update", b => b.started, null);
			now += Time.deltaTime;
			frame++;
			foreach (var w in waiting.ToList())
			{
				if (!w.owner || w.frame >= frame || now + 1e-6 < w.due)
					continue;
				waiting.Remove(w);
				if (w.call != null) Guard(w.call); else Resume(w.owner, w.routine);
			}
			Run("OnGUI", b => b.started, null);
			Input.down = false;
			if (pendingLevel != null)
			{
				string next = pendingLevel;
				pendingLevel = null;
				Load(next);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		static void Run(string method, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> before)
		{
			foreach (GameObject g in scene.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (b && g.activeInHierarchy && when(b))
					{
						before?.Invoke(b);
						Guard(() => Call(b, method));
					}
		}

		internal static object Call(MonoBehaviour b, string method)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo info))
				methods[key] = info = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return info?.Invoke(b, null);
		}

		// An exception thrown by a script is printed, as the engine's console does, and the frame goes on.
		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException invoked) e = invoked.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace?.Split('\n')[0]);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((owner, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame, routine, null));
		}

		internal static void Later(MonoBehaviour owner, float time, Action call) => waiting.Add((owner, now + time, frame, null, call));
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Host.FrameTime * timeScale;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>Every scene is local, so it is always fully loaded.</summary>
		public static float GetStreamProgressForLevel(string levelName) => 1f;
	}

	public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		internal static bool held, down;
		internal static Vector3 point;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition => point;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetKey(KeyCode key) => keys.Contains(key);

		public static float GetAxis(string axisName)
		{
			if (axisName == "Vertical") return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
			if (axisName == "Horizontal") return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
			return 0;
		}

		static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>Kept for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>Nothing is drawn here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class GUIStyle { }

	public class Texture2D : Object { }

	public static class GUI
	{
		/// <summary>True on the frame the mouse goes down inside the rect, whose y counts from the top of the screen.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) =>
			Input.down && position.Contains(new Vector2(Input.point.x, Screen.height - Input.point.y));

		public static bool Button(Rect position, string text) => Button(position, text, null);
	}
}
