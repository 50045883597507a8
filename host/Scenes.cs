/*
 * Builds the named scene from code: a sound manager first, then the menu chosen by name, with any
 * other name treated as a level. The helpers wrap object creation, parenting, components, blank
 * art and prefabs for both this file and Level.cs. The menu builders use them to lay out buttons
 * with numeric ids and to fill the scripts' animators and lists.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each scene in code, in place of the engine's scene and prefab files: just the objects,
/// names and inspector values that the scripts look up. Art is blank: placeholder sprites, clips and
/// controllers named after what they stand for.
/// </summary>
public static partial class Scenes
{
	public static void Build (string scene)
	{
		SoundManager ();
		switch (scene) {
		case "SplashScreen": SplashScreen (); break;
		case "MainMenu": MainMenu (); break;
		case "LevelSelection": LevelSelection (); break;
		case "Leaderboard": Leaderboard (); break;
		case "TrophyRoom": TrophyRoom (); break;
		case "Credits": Credits (); break;
		// Levels follow six entries in Host.BuildOrder: the scene at index 6 becomes level value
		// 0, index 7 becomes value 1, and so on. A name missing from the list gives -1 - 6 = -7.
		default: Level ((GameManager.GAME_LEVEL)(Array.IndexOf (Host.BuildOrder, scene) - 6)); break;
		}
	}

	#region Helpers
	static GameObject Obj (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var go = new GameObject (name);
		// The position is set after parenting, so x and y are relative to the parent, or world
		// positions when there is no parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>
	/// Returns the same object, now taken out of the running scene along with its children.
	/// </summary>
	static GameObject Prefab (GameObject go) { return Engine.MakePrefab (go); }

	static T Add<T> (GameObject go) where T : Component, new () { return go.AddComponent<T> (); }

	static Sprite Art (string name) { return new Sprite (name); }

	/// <summary>
	/// With no controller name the animator gets no controller, as for the unlocked character and
	/// the player holders.
	/// </summary>
	static Animator Anim (GameObject go, string controller = null)
	{
		Animator a = Add<Animator> (go);
		if (controller != null) a.runtimeAnimatorController = new RuntimeAnimatorController (controller);
		return a;
	}

	static TextMesh Text (GameObject go, string text = "")
	{
		Add<MeshRenderer> (go);
		TextMesh t = Add<TextMesh> (go);
		t.text = text;
		return t;
	}

	static RuntimeAnimatorController[] Controllers (params string[] names)
	{
		return Array.ConvertAll (names, n => new RuntimeAnimatorController (n));
	}

	/// <summary>
	/// Runs before every scene; SoundManagerScript's Awake removes a new copy when one has survived
	/// from an earlier load.
	/// </summary>
	static void SoundManager ()
	{
		SoundManagerScript sound = Add<SoundManagerScript> (new GameObject ("SoundManager"));
		var ids = (AudioClipID[])Enum.GetValues (typeof (AudioClipID));
		// One entry per AudioClipID except TOTAL, each with a blank clip named after its id.
		sound.audioClipInfoList = Array.ConvertAll (Array.FindAll (ids, id => id != AudioClipID.TOTAL),
			id => new AudioClipInfo { audioClipID = id, audioClip = new AudioClip (id.ToString ()) });
	}

	/// <summary>A menu button: tagged "Button", with a 3D box for the camera's ray and a sprite per state.</summary>
	static GameObject Button (string name, int id, float x, float y, GameObject parent = null, bool disabled = false)
	{
		GameObject go = Obj (name, x, y, parent);
		go.tag = "Button";
		Add<BoxCollider> (go).size = new Vector3 (1.6f, 0.8f, 0.2f);
		Add<SpriteRenderer> (go);
		ButtonScript b = Add<ButtonScript> (go);
		b.id = id;
		b.disabled = disabled;
		// Sprites are named after the button plus its state, such as "PlayButtonHover".
		b.neutralState = Art (name + "Neutral");
		b.hoverState = Art (name + "Hover");
		b.activeState = Art (name + "Active");
		b.disableState = Art (name + "Disabled");
		return go;
	}

	/// <summary>
	/// Class names in the enum's declared order; the menus take slices of it by position.
	/// </summary>
	static readonly string[] classNames = Enum.GetNames (typeof (PlayerControllerScript.PLAYER_CLASS));
	#endregion

	#region Menus
	static void SplashScreen ()
	{
		GameObject overlay = Obj ("Overlay");
		Add<SplashScreenScript> (Obj ("SplashScreen")).overlayAnim = Anim (overlay, "Overlay");
	}

	static void MainMenu ()
	{
		Add<ButtonManager> (Obj ("ButtonManager"));
		GameObject menuUI = Obj ("MenuUI");
		GameObject buttons = Obj ("Buttons", 0, 0, menuUI);
		string[] names = { "PlayButton", "LeaderboardButton", "TrophyRoomButton", "CreditsButton", "ExitButton" };
		// Ids run 1 to 5 in list order, stacked downward one unit apart from y 1.5 to -2.5.
		for (int i = 0; i < names.Length; i++) Button (names [i], i + 1, 0, 1.5f - i, buttons);
		MainMenuScript menu = Add<MainMenuScript> (Obj ("MainMenu"));
		menu.allButtons = buttons;
		menu.allMenuUI = menuUI;
		menu.menuAnim = Anim (menuUI, "MenuUI");
		menu.overlayAnim = Anim (Obj ("Overlay"), "Overlay");

		GameObject background = Obj ("Background");
		GameObject holder = Obj ("MasterHolder", -6, -3, Obj ("BackgroundStuff", 0, 0, background));
		Anim (Obj ("BobSpriteHolder", 0, 0, holder), "BOB");
		GameObject enemyHolder = Obj ("EnemyHolder", -2, 0, holder);
		Anim (enemyHolder, "EnemyHolder");
		Anim (Obj ("EnemySpriteHolder", 0, 0, enemyHolder), "NormalEnemy");
		MainMenuBackgroundScript walk = Add<MainMenuBackgroundScript> (background);
		walk.waypoint = new [] { Obj ("Waypoint0", 6, -3).transform, Obj ("Waypoint1", -6, -3).transform };
		// The walking background cycles through the first four class names.
		walk.animList = Controllers (classNames [0], classNames [1], classNames [2], classNames [3]);
		walk.enemyanimList = Controllers ("Enemy", "NormalEnemy", "CloakerEnemy", "MegaBotEnemy", "FloaterEnemy", "HopperEnemy");
	}

	static void LevelSelection ()
	{
		Add<ButtonManager> (Obj ("ButtonManager"));
		LevelSelectionScript select = Add<LevelSelectionScript> (Obj ("LevelSelection"));
		string[] names = { "TutorialButton", "EasyButton", "NormalButton", "HardButton" };
		select.buttons = new GameObject[names.Length];
		// The four level buttons start disabled, with ids 1 to 4, spaced 3 apart from x -4.5 to
		// 4.5; Back takes id 5.
		for (int i = 0; i < names.Length; i++) select.buttons [i] = Button (names [i], i + 1, -4.5f + 3 * i, 0, null, true);
		Button ("BackButton", 5, 0, -3);
		select.anim = Anim (Obj ("LevelSelectionUI"), "LevelSelectionUI");
		select.customGUI = new GUISkin ();
	}

	static void Leaderboard ()
	{
		Add<ButtonManager> (Obj ("ButtonManager"));
		LeaderboardScript board = Add<LeaderboardScript> (Obj ("Leaderboard"));
		board.anim = Anim (Obj ("LeaderboardUI"), "LeaderboardUI");
		board.customGUI = new GUISkin ();
		board.prevButton = Button ("PrevButton", 1, -6, 0);
		board.nextButton = Button ("NextButton", 2, 6, 0);
		Button ("BackButton", 3, -3, -4);
		Button ("ResetButton", 4, 3, -4);
		board.titleText = Text (Obj ("Title", 0, 3));
		// The row text is a prefab; its renderer and TextMesh are added after marking, which works
		// because Prefab returns the same object.
		board.guiText = Text (Prefab (Obj ("RowText")));
		GameObject holder = Prefab (Obj ("PlayerHolder"));
		Anim (holder);
		board.playerHolder = holder;
		// Every class name except the last.
		board.player = Controllers (classNames [..^1]);
		board.allList = Obj ("AllList").transform;
	}

	static void TrophyRoom ()
	{
		Add<ButtonManager> (Obj ("ButtonManager"));
		TrophyRoomScript room = Add<TrophyRoomScript> (Obj ("TrophyRoom"));
		room.anim = Anim (Obj ("TrophyRoomUI"), "TrophyRoomUI");
		room.customGUI = new GUISkin ();
		GameObject panel = Obj ("PlayerInfoPanel");
		Anim (panel, "PlayerInfoPanel");
		GameObject info = Obj ("BobInfoPanel", 0, 0, panel);
		Add<SpriteRenderer> (info);
		Add<BobInfoPanel> (info);
		room.playerInfoPanel = Prefab (panel);
		// Back uses id 20 here, and the player button prefab has id 0.
		room.backButton = Button ("BackButton", 20, 0, -4);
		room.playerButton = Prefab (Button ("PlayerButton", 0, 0, 0));
		GameObject capsule = Prefab (Obj ("PlayerCapsule"));
		Add<SpriteRenderer> (capsule);
		Anim (capsule, "Capsule");
		room.playerCapsule = capsule;
		GameObject holder = Prefab (Obj ("PlayerHolder"));
		Anim (holder);
		room.playerHolder = holder;
		// The first ten class names name both the controllers and the info sprites, each sprite
		// being a class name plus "Info".
		string[] slots = classNames [..10];
		room.player = Controllers (slots);
		room.playerInfoSprite = Array.ConvertAll (slots, n => Art (n + "Info"));
		room.allList = Obj ("AllList").transform;
	}

	static void Credits ()
	{
		Add<ButtonManager> (Obj ("ButtonManager"));
		Add<CreditsScript> (Obj ("Credits"));
		Button ("BackButton", 3, 0, -4);
	}
	#endregion
}
