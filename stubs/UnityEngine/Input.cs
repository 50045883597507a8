// A stand-in for the Unity engine's input, immediate-mode GUI and PlayerPrefs. The host sets the
// buttons, axes, keys and mouse; the GUI records what OnGUI draws; PlayerPrefs live in memory and in a
// file when the host names one.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
	}

	public enum EventType { MouseDown, Repaint }

	public static class Input
	{
		static Dictionary<string, float> values = new Dictionary<string, float> ();
		static HashSet<string> down = new HashSet<string> (), up = new HashSet<string> ();
		static bool mouseDown, mouseUp;
		internal static KeyCode keyDown;
		public static Vector3 mousePosition;

		/// <summary>The host holds a button or axis at a value; 0 releases it.</summary>
		public static void Set (string name, float value)
		{
			float old = GetAxis (name);
			if (old == 0 && value != 0) down.Add (name);
			if (old != 0 && value == 0) up.Add (name);
			values [name] = value;
		}

		/// <summary>The host presses a key for the next frame.</summary>
		public static void PressKey (KeyCode key) { keyDown = key; }

		/// <summary>The host presses (true) or releases (false) the left mouse button for the next frame.</summary>
		public static void Mouse (bool pressed)
		{
			if (pressed) mouseDown = true;
			else mouseUp = true;
		}

		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
			mouseDown = mouseUp = false;
			keyDown = KeyCode.None;
		}

		internal static void Reset ()
		{
			EndFrame ();
			values.Clear ();
			mousePosition = Vector3.zero;
		}

		public static bool GetButton (string name) { return GetAxis (name) != 0; }
		public static bool GetButtonDown (string name) { return down.Contains (name); }
		public static bool GetButtonUp (string name) { return up.Contains (name); }
		public static float GetAxis (string name) { float v; return values.TryGetValue (name, out v) ? v : 0; }
		/// <summary>
		/// Unity smooths GetAxis for keyboard and joystick input over several frames, but
		/// GetAxisRaw does not; in this stub both return exactly the value the host set.
		/// </summary>
		public static float GetAxisRaw (string name) { return GetAxis (name); }
		public static bool GetKeyDown (KeyCode key) { return keyDown == key && key != KeyCode.None; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public class Event
	{
		public KeyCode keyCode;
		public int button;
		public EventType type = EventType.Repaint;
		public static Event current { get; internal set; } = new Event ();
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		/// <summary>One thing that OnGUI drew this frame.</summary>
		public class Record
		{
			public string kind, text, style;
			public Rect rect;
		}

		public static GUISkin skin;
		public static List<Record> Records = new List<Record> ();
		static List<Record> drawing = new List<Record> ();
		static List<string> clicks = new List<string> ();
		static string typed = "";
		static Stack<Vector2> groups = new Stack<Vector2> ();

		/// <summary>The host clicks the button with this text on the next frame.</summary>
		public static void QueueClick (string text) { clicks.Add (text); }
		/// <summary>The host types text into the focused field.</summary>
		public static void Type (string text) { typed += text; }

		internal static void Reset ()
		{
			Records.Clear ();
			clicks.Clear ();
			typed = "";
		}

		internal static void Begin ()
		{
			drawing = new List<Record> ();
			groups.Clear ();
			groups.Push (Vector2.zero);
			Event.current = new Event {
				keyCode = Input.keyDown,
				type = Input.GetMouseButtonDown (0) ? EventType.MouseDown : EventType.Repaint
			};
		}

		internal static void End ()
		{
			Records = drawing;
			clicks.Clear ();
		}

		static void Add (string kind, Rect r, string text, string style = null)
		{
			Vector2 o = groups.Peek ();
			drawing.Add (new Record { kind = kind, text = text, style = style, rect = new Rect (r.x + o.x, r.y + o.y, r.width, r.height) });
		}

		static string Name (Texture t) { return t == null ? "" : t.name; }

		public static void Label (Rect position, string text) { Add ("Label", position, text); }
		public static void Label (Rect position, string text, string style) { Add ("Label", position, text, style); }
		public static void Label (Rect position, Texture image) { Add ("Label", position, Name (image)); }
		public static void DrawTexture (Rect position, Texture image) { Add ("Texture", position, Name (image)); }

		public static bool Button (Rect position, string text)
		{
			Add ("Button", position, text);
			// Unity's Button returns true on a mouse click inside its rect. This stub ignores the
			// rect and the mouse and returns true once for a queued click with matching text.
			return clicks.Remove (text);
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			text += typed;
			typed = "";
			if (text.Length > maxLength) text = text.Substring (0, maxLength);
			Add ("TextField", position, text);
			return text;
		}

		public static void BeginGroup (Rect position)
		{
			Vector2 o = groups.Peek ();
			groups.Push (new Vector2 (o.x + position.x, o.y + position.y));
		}

		public static void EndGroup () { groups.Pop (); }
		/// <summary>
		/// Both do nothing here, unlike Unity, where they name and focus a control; TextField takes
		/// the typed text whatever has focus.
		/// </summary>
		public static void SetNextControlName (string name) { }
		public static void FocusControl (string name) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static string path;

		/// <summary>Loads the prefs from a file, which every change then saves to; null keeps them in memory only.</summary>
		public static void UseFile (string file)
		{
			path = file;
			prefs.Clear ();
			if (file == null || !File.Exists (file)) return;
			foreach (string line in File.ReadAllLines (file)) {
				string[] p = line.Split ('\t');
				if (p.Length == 3) prefs [p [0]] = p [1] == "int" ? (object)int.Parse (p [2]) : p [2];
			}
		}

		/// <summary>
		/// Unity writes prefs to disk on quit or on PlayerPrefs.Save; here every set or delete
		/// rewrites the named file at once.
		/// </summary>
		static void Save ()
		{
			if (path == null) return;
			var lines = new List<string> ();
			foreach (var kv in prefs) lines.Add (kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines (path, lines);
		}

		public static int GetInt (string key) { object v; return prefs.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static string GetString (string key) { object v; return prefs.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void SetInt (string key, int value) { prefs [key] = value; Save (); }
		public static void SetString (string key, string value) { prefs [key] = value; Save (); }
		public static void DeleteAll () { prefs.Clear (); Save (); }
		public static void DeleteKey (string key) { prefs.Remove (key); Save (); }
	}
}
