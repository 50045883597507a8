using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the host in process: a fresh start at a scene, then script commands.</summary>
static class Play
{
	public static StringWriter Out;

	public static void Start (string scene, string prefs = null, bool debug = false, bool presentation = false)
	{
		System.Console.SetError (TextWriter.Null);
		SplashScreenScript.opening = false;
		GameManager.isPaused = false;
		GameManager.presentationMode = presentation;
		Host.debug = debug;
		UnityEngine.Random.seed = 1;
		Out = new StringWriter ();
		Host.Start (scene, prefs, Out);
	}

	/// <summary>Runs the commands, one a line, and returns what the host printed meanwhile.</summary>
	public static string Run (params string[] commands)
	{
		int from = Out.GetStringBuilder ().Length;
		foreach (string c in commands) Host.Command (c);
		return Out.ToString ().Substring (from);
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }
	public static GameManager Game { get { return Find ("GameManager").GetComponent<GameManager> (); } }
	public static GameObject Hero { get { return PlayerControllerScript.player; } }

	/// <summary>A level with the game running but no rank screens, for watching enemies.</summary>
	public static void Loose (string level = "LevelTutorial", bool debug = false)
	{
		Start (level, null, debug);
		Run ("wait 60");
		Game.policeRankCap = 0;
		GameManager.gameStarted = true;
	}

	/// <summary>Spawns an enemy of a type through the level's GameManager and puts it at x, y.</summary>
	public static EnemyClassScript Enemy (int type, float x, float y)
	{
		Game.SpawnEnemy (type);
		Transform list = Find ("AllEnemyList").transform;
		EnemyClassScript enemy = list.GetChild (list.childCount - 1).GetComponent<EnemyClassScript> ();
		enemy.transform.position = new Vector3 (x, y);
		return enemy;
	}

	/// <summary>The names of an object's children.</summary>
	public static List<string> Children (string name)
	{
		Transform t = Find (name).transform;
		var names = new List<string> ();
		for (int i = 0; i < t.childCount; i++) names.Add (t.GetChild (i).name);
		return names;
	}
}
