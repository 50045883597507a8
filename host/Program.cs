/*
 * Runs the game's scenes as a console program. Main reads the flags and the starting scene, and
 * Start resets the engine and points scene and sound reports at a shared static writer. Each
 * script line then goes to Command, which sets Input or GUI state and moves time on through Wait.
 * Show prints the last frame's GUI records and the notable active objects. Start replaces the
 * writer, so whichever Start ran last decides where every later command prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The console program that does the engine's part: it builds each scene, runs frames, feeds
/// input from a script and prints what the screen shows.
/// </summary>
public static class Host
{
	/// <summary>
	/// The only names Main accepts as a starting scene; Start also hands this array to
	/// Engine.Levels.
	/// </summary>
	public static readonly string[] BuildOrder = {
		"SplashScreen", "MainMenu", "LevelSelection", "Leaderboard", "TrophyRoom", "Credits",
		"LevelTutorial", "LevelEasy", "LevelNormal", "LevelHard"
	};

	/// <summary>Sets each level's GameManager debug field.</summary>
	public static bool debug;
	static TextWriter output = Console.Out;

	public static int Main (string[] args)
	{
		string script = null, prefs = null, scene = "SplashScreen";
		// Any argument that is not a flag becomes the scene, so the last one wins; --script and
		// --prefs each consume the argument after them.
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--script") script = args [++i];
			else if (args [i] == "--prefs") prefs = args [++i];
			else if (args [i] == "--debug") debug = true;
			else if (args [i] == "--presentation") GameManager.presentationMode = true;
			else scene = args [i];
		}
		// An unknown scene exits with code 2 before any engine state is touched.
		if (Array.IndexOf (BuildOrder, scene) < 0) {
			Console.Error.WriteLine ("unknown scene: " + scene);
			return 2;
		}
		Start (scene, prefs, Console.Out);
		// Without --script the commands come from standard input; reading stops at end of input or
		// once the game asks to quit.
		using (TextReader input = script == null ? Console.In : new StreamReader (script)) {
			string line;
			while (!Engine.QuitRequested && (line = input.ReadLine ()) != null) Command (line);
		}
		return 0;
	}

	/// <summary>Starts afresh at a scene, with the prefs from a file (or none), printing to output.</summary>
	public static void Start (string scene, string prefsFile, TextWriter writer)
	{
		// The lambdas below read this static field when they run, so setting it before Engine.Load
		// sends the first "scene:" line to the new writer.
		output = writer;
		Engine.Reset ();
		PlayerPrefs.UseFile (prefsFile);
		Engine.Levels = BuildOrder;
		Engine.BuildScene = Scenes.Build;
		Engine.SceneLoaded = name => output.WriteLine ("scene: " + name);
		Engine.Sound = name => output.WriteLine ("sound: " + name);
		Engine.Load (scene);
	}

	/// <summary>Runs frames; stops early when the game quits.</summary>
	public static void Wait (int frames)
	{
		// A count of zero or less runs no frame.
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame ();
	}

	/// <summary>Runs one input command.</summary>
	public static void Command (string line)
	{
		line = line.Trim ();
		if (line == "" || line.StartsWith ("#")) return;
		int space = line.IndexOf (' ');
		// The verb is the text before the first space and rest is everything after it, trimmed;
		// for "press Jump 3" the verb is "press" and words is ["Jump", "3"].
		string verb = space < 0 ? line : line.Substring (0, space), rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
		string[] words = rest.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (verb) {
		case "wait":
			// A count that is not an integer throws FormatException, which nothing here catches,
			// so the run ends.
			Wait (int.Parse (rest));
			break;
		case "press":
			Input.Set (words [0], 1);
			// The button is held at 1 for the given frames (default 1) and then set to 0, which
			// makes the release visible as GetButtonUp on the next frame.
			Wait (words.Length > 1 ? int.Parse (words [1]) : 1);
			Input.Set (words [0], 0);
			break;
		case "hold":
			// Parsed with the invariant culture so "0.5" reads the same under any locale.
			Input.Set (words [0], float.Parse (words [1], CultureInfo.InvariantCulture));
			Wait (int.Parse (words [2]));
			Input.Set (words [0], 0);
			break;
		case "key":
			// The key is parsed by enum name, such as "Return" or "Alpha3".
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), rest));
			Wait (1);
			break;
		case "click":
			Click (words [0], words.Length > 1 ? int.Parse (words [1]) : 0);
			break;
		case "gui":
			GUI.QueueClick (rest);
			Wait (1);
			break;
		case "type":
			// One character per frame, so a text field takes in one character per drawn frame.
			foreach (char c in rest) {
				GUI.Type (c.ToString ());
				Wait (1);
			}
			break;
		case "load":
			// Loading runs no frame; a later wait or show sees the new scene.
			Engine.Load (rest);
			break;
		case "show":
			output.Write (Show ());
			break;
		default:
			output.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>Moves the mouse onto the index-th active object of that name, then presses and releases.</summary>
	static void Click (string name, int index)
	{
		// found is bound inside the condition so the index check and the lookup use the same list;
		// an index past the end gives null.
		GameObject target = Engine.SceneObjects ().FindAll (go => go.name == name) is var found && index < found.Count ? found [index] : null;
		if (target == null) {
			output.WriteLine ("no object: " + name);
			return;
		}
		// Three separate frames: the mouse moves first, then is pressed, then released, so down
		// and up never fall in the same frame.
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
		Wait (1);
		Input.Mouse (true);
		Wait (1);
		Input.Mouse (false);
		Wait (1);
	}

	/// <summary>The screen: the last frame's GUI, then each active object with text, a button, an animator or a tag.</summary>
	public static string Show ()
	{
		var sb = new StringBuilder ();
		// Newlines in the text are written as \n so that each record stays on one output line.
		foreach (GUI.Record r in GUI.Records)
			sb.AppendFormat ("gui {0} \"{1}\"{2} at ({3}, {4})\n", r.kind, (r.text ?? "").Replace ("\n", "\\n"), r.style == null ? "" : " " + r.style, r.rect.x, r.rect.y);
		foreach (GameObject go in Engine.SceneObjects ()) {
			TextMesh text = go.GetComponent<TextMesh> ();
			ButtonScript button = go.GetComponent<ButtonScript> ();
			Animator anim = go.GetComponent<Animator> ();
			// Objects with no text, button or animator that are also untagged are left out.
			if (text == null && button == null && anim == null && go.tag == "Untagged") continue;
			sb.Append (go.name);
			if (go.tag != "Untagged") sb.Append (" [" + go.tag + "]");
			// The cast to Vector2 drops z from the printed position.
			sb.Append (" at " + (Vector2)go.transform.position);
			if (text != null) sb.Append (" text \"" + text.text.Replace ("\n", "\\n") + "\"");
			if (button != null) sb.Append (" button " + button.id + (button.disabled ? " disabled" : ""));
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
			if (button != null && sprite.sprite != null) sb.Append (" sprite " + sprite.sprite.name);
			// Prints "controller:state", or only the state when no controller is set.
			if (anim != null) sb.Append (" anim " + (anim.runtimeAnimatorController == null ? "" : anim.runtimeAnimatorController.name + ":") + anim.State);
			sb.Append ("\n");
		}
		return sb.ToString ();
	}
}
