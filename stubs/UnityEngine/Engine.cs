// A stand-in for the Unity engine: the frame loop that the host drives, with Instantiate, Destroy,
// message sending by name, Invoke, level loading, Time and Application.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public Object target; public string method; public float left; }

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timer> invokes = new List<Timer> ();
		static List<Timer> destroys = new List<Timer> ();
		static List<Object> destroyNow = new List<Object> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static object pendingLevel;

		/// <summary>The host's scene builder, called with the scene's name on each load.</summary>
		public static Action<string> BuildScene;
		/// <summary>The scene names in build order.</summary>
		public static string[] Levels = new string[0];
		/// <summary>Told each clip that an AudioSource plays.</summary>
		public static Action<string> Sound;
		/// <summary>Told each scene name that is loaded.</summary>
		public static Action<string> SceneLoaded;
		public static bool QuitRequested;

		/// <summary>The live, active scene objects, in creation order.</summary>
		public static List<GameObject> SceneObjects ()
		{
			return objects.FindAll (go => !go.destroyed && go.activeInHierarchy);
		}

		/// <summary>Marks an object and its children as a prefab: it never runs and is never found.</summary>
		public static GameObject MakePrefab (GameObject go)
		{
			go.prefab = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) MakePrefab (child.gameObject);
			return go;
		}

		/// <summary>Drops every object and timer and resets time, input and the GUI: a fresh start.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			destroyNow.Clear ();
			pendingLevel = null;
			QuitRequested = false;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Input.Reset ();
			Physics2D.touching.Clear ();
			GUI.Reset ();
		}

		internal static void Send (Component c, string message, object arg = null)
		{
			if (!(c is MonoBehaviour) || c.destroyed) return;
			Type type = c.GetType ();
			string key = type.FullName + ":" + message + (arg == null ? "" : "1");
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == message && mi.GetParameters ().Length == (arg == null ? 0 : 1)) { m = mi; break; }
				methods [key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke (c, arg == null ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		/// <summary>Sends a message to the components of a live, active object.</summary>
		internal static void SendTo (GameObject go, string message, object arg = null)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray ()) Send (c, message, arg);
		}

		static void Broadcast (string message)
		{
			foreach (GameObject go in objects.ToArray ()) {
				if (message == "Update") StartScripts (go);
				SendTo (go, message);
			}
		}

		internal static Object Instantiate (Object original, Vector3 position)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<object, object> ();
			GameObject clone = CloneTree (source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, map);
					if (pair.Value is MonoBehaviour) ((MonoBehaviour)pair.Value).started = false;
				}
			clone.transform.position = position;
			foreach (var pair in map)
				if (pair.Value is MonoBehaviour && ((Component)pair.Value).gameObject.activeInHierarchy) Send ((Component)pair.Value, "Awake");
			return original is Component ? (Object)map [original] : clone;
		}

		static GameObject CloneTree (GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, layer = source.layer, activeSelfField = source.activeSelfField };
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance (c.GetType ());
				go.Attach (copy);
				map [c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CloneTree (child.gameObject, map);
				childCopy.transform.parentField = go.transform;
				go.transform.children.Add (childCopy.transform);
			}
			return go;
		}

		static void CopyFields (object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType (); t != typeof (Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue (value, out mapped)) return mapped;
			var array = value as Array;
			if (array != null) {
				var copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Destroy (Object obj, float delay)
		{
			if (ReferenceEquals (obj, null)) return;
			if (delay > 0) destroys.Add (new Timer { target = obj, left = delay });
			else destroyNow.Add (obj);
		}

		static void DestroyNow (Object obj)
		{
			var go = obj as GameObject;
			if (ReferenceEquals (go, null)) {
				var c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray ()) DestroyNow (child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parentField != null) go.transform.parentField.children.Remove (go.transform);
			objects.Remove (go);
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, then the host builds it.</summary>
		public static void Load (object level)
		{
			string name = level is int ? Levels [(int)level] : (string)level;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parentField == null && !go.keep) DestroyNow (go);
			invokes.RemoveAll (t => t.target.destroyed);
			destroys.RemoveAll (t => t.target.destroyed);
			Application.loadedLevel = Array.IndexOf (Levels, name);
			if (SceneLoaded != null) SceneLoaded (name);
			BuildScene (name);
		}

		static void RunTimers (List<Timer> timers, Action<Timer> due)
		{
			foreach (Timer t in timers.ToArray ()) {
				t.left -= Time.deltaTime;
				if (t.left > 0 && !t.target.destroyed) continue;
				timers.Remove (t);
				if (!t.target.destroyed) due (t);
			}
		}

		/// <summary>Calls Start on a live, active object's scripts that have not started; true if any had not.</summary>
		static bool StartScripts (GameObject go)
		{
			bool any = false;
			if (go.destroyed || !go.activeInHierarchy) return false;
			foreach (Component c in go.components.ToArray ()) {
				var mb = c as MonoBehaviour;
				if (mb == null || mb.started) continue;
				mb.started = any = true;
				Send (mb, "Start");
			}
			return any;
		}

		/// <summary>Calls Start on what has not started, and on what those Starts create.</summary>
		static void StartAll ()
		{
			for (bool any = true; any;) {
				any = false;
				foreach (GameObject go in objects.ToArray ()) any |= StartScripts (go);
			}
		}

		/// <summary>Runs one frame, in the engine's order.</summary>
		public static void Frame ()
		{
			StartAll ();
			if (Time.timeScale > 0) {
				// FixedUpdate runs once per frame in this stub rather than at Unity's fixed time
				// step. As in Unity, it does not run while timeScale is 0.
				Broadcast ("FixedUpdate");
				Physics2D.Step ();
			}
			StartAll ();
			Broadcast ("Update");
			RunTimers (invokes, t => { if (((Component)t.target).gameObject.activeInHierarchy) Send ((Component)t.target, t.method); });
			RunTimers (destroys, t => destroyNow.Add (t.target));
			foreach (GameObject go in SceneObjects ())
				foreach (Component c in go.components.ToArray ())
					if (c is Animator) ((Animator)c).Advance ();
			GUI.Begin ();
			Broadcast ("OnGUI");
			GUI.End ();
			foreach (Object o in destroyNow.ToArray ()) DestroyNow (o);
			destroyNow.Clear ();
			Input.EndFrame ();
			if (pendingLevel != null) Load (pendingLevel);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Fixed at 1/60 s in this stub, whereas Unity reports the real length of the last frame;
		/// deltaTime scales it, so a timeScale of 0.5 gives 1/120.
		/// </summary>
		public static float unscaledDeltaTime { get { return 1f / 60f; } }
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// Only sets a flag in this stub; Unity closes the player and ignores the call in the
		/// editor.
		/// </summary>
		public static void Quit () { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir) { }
	}
}
