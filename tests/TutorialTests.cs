/*
 * Plays the tutorial level step by step, waiting for each message it shows and then giving the
 * input it asks for. Await polls the message text one frame at a time, and EnterPortal steers the
 * hero toward the portal frame by frame until the score rises. Two more tests check that touching
 * an enemy or falling in the tutorial sends the hero back instead of ending the run, and that the
 * debug panel's buttons act on the running game.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static GameManager Game { get { return Play.Game; } }
	static GameObject Hero { get { return Play.Hero; } }
	static string Message { get { return Play.Find ("TutorialMsg").GetComponent<TextMesh> ().text; } }

	/// <summary>Waits until the tutorial shows a message, at most ten seconds.</summary>
	static void Await (string message)
	{
		// Stops early once the text matches; if it never does, the assert reports the last message
		// seen.
		for (int i = 0; i < 1200 && Message != message; i++) Play.Run ("wait 1");
		Assert.Equal (message, Message);
	}

	/// <summary>Walks to the portal until the score rises.</summary>
	static void EnterPortal ()
	{
		int score = Game.gameScore;
		for (int i = 0; i < 1200 && Game.gameScore == score; i++) {
			// Recomputed each frame because the portal moves after each entry.
			float dx = Play.Find ("Portal").transform.position.x - Hero.transform.position.x;
			Play.Run ("hold Horizontal " + (dx > 0 ? "1" : "-1") + " 1");
		}
		Assert.Equal (score + 1, Game.gameScore);
	}

	[Fact]
	public void TutorialStepsThroughWalkJumpPortalAndAttackThenUnlocksEasy ()
	{
		Play.Start ("LevelTutorial");
		Play.Run ("wait 1");
		Assert.Null (Play.Find ("Portal"));
		Await ("Press A and D to walk");
		// Ten frames of holding right still leave the hero at x 0; after the hole warning the same
		// input moves it.
		Play.Run ("hold Horizontal 1 10");
		Assert.Equal (0, Hero.transform.position.x);
		Await ("Beware the hole \n at the right");
		Play.Run ("hold Horizontal 1 10", "hold Horizontal -1 10");
		Assert.True (Hero.transform.position.x != 0);
		Await ("Impressive");
		// A jump pressed before the jump prompt leaves the hero on the ground at -1.5.
		Play.Run ("press Jump");
		Assert.Equal (-1.5f, Hero.transform.position.y, 1);
		Await ("Press W or Space \n to Jump");
		Play.Run ("press Jump", "wait 60", "press Jump", "wait 60");
		Await ("You see that portal");
		// The portal appears only at this step, at (2, -0.7), and is gone after the first entry.
		Assert.True (Play.Find ("Portal").activeSelf);
		Assert.Equal (new Vector3 (2, -0.7f), Play.Find ("Portal").transform.position);
		Await ("Enter It");
		EnterPortal ();
		Await ("Uh oh, the Time Police \n are after you");
		Assert.Null (Play.Find ("Portal"));
		Await ("You can use\n J to attack");
		Await ("Enter more Portals \n and Unlock cool stuff");
		Play.Run ("press Attack", "wait 40");
		while (Game.gameScore < 5) EnterPortal ();
		Await ("Congratulations");
		Play.Run ("hold Horizontal 1 10");
		string shown = "";
		for (int i = 0; i < 600 && !shown.Contains ("scene: LevelSelection"); i++) shown += Play.Run ("wait 1");
		Assert.Contains ("scene: LevelSelection", shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Contains ("EasyButton [Button] at (-1.50, 0.00) button 2 sprite", Play.Run ("wait 1", "show"));
	}

	[Fact]
	public void TutorialSendsThePlayerHomeInsteadOfDetainingIt ()
	{
		Play.Start ("LevelTutorial");
		Play.Run ("wait 60");
		// Touching an enemy at x -4 puts the hero back at x 0 above the floor within two frames;
		// falling to y -3.8 does the same, and the hero stays alive.
		Hero.transform.position = new Vector3 (-4, -1.5f);
		Play.Enemy (0, -4, -1.5f);
		Play.Run ("wait 2");
		Assert.Equal (0, Hero.transform.position.x);
		Assert.True (Hero.transform.position.y > -0.5f);
		Hero.transform.position = new Vector3 (0, -3.8f);
		Play.Run ("wait 2");
		Assert.Equal (0, Hero.transform.position.x);
		Assert.True (Hero.transform.position.y > -3.5f);
		Assert.True (GameManager.isAlive);
		Assert.True (Hero.GetComponentInParent<PlayerControllerScript> ().isAlive);
	}

	[Fact]
	public void DebugPanelPausesRanksScoresResetsSpawnsAndSwitchesClasses ()
	{
		Play.Start ("LevelEasy", null, true);
		// Set after start so the Reset button has a key to delete.
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		string shown = Play.Run ("wait 1", "show");
		foreach (string button in new [] { "Pause", "Rank++", "Score++", "Reset", "1", "6", "Class 1", "Class 10" })
			Assert.Contains ("gui Button \"" + button + "\"", shown);
		Assert.Contains ("gui Label \"PlayerClass : \\nBOB\"", shown);
		// Score++ and Rank++ each add 1, the 2 button spawns a HopperBot, and Reset clears
		// UnlockedLevel; Class 3 is clicked before the game has started, and the hero is still BOB
		// afterwards.
		Play.Run ("gui Score++", "gui Rank++", "gui 2", "gui Class 3", "gui Reset");
		Assert.Equal (1, Game.gameScore);
		Assert.Equal (1, GameManager.enemyRank);
		Assert.NotNull (Play.Find ("HopperBot(Clone)"));
		Assert.Equal ("BOB(Clone)", Hero.name);
		Assert.False (PlayerPrefs.HasKey ("UnlockedLevel"));
		// Pause toggles: the first click pauses with timeScale 0, the second resumes.
		Play.Run ("gui Pause", "wait 1");
		Assert.True (GameManager.isPaused);
		Assert.Equal (0, Time.timeScale);
		Play.Run ("gui Pause", "wait 1");
		Assert.False (GameManager.isPaused);
		// Once the portal has started the game and the rank screen has passed, Class 3 switches
		// the hero to PAHLAWAN and the panel label follows.
		Play.Run ("hold Horizontal 1 25", "wait 125", "gui Class 3");
		Assert.Equal ("PAHLAWAN(Clone)", Hero.name);
		Assert.Contains ("gui Label \"PlayerClass : \\nPAHLAWAN\"", Play.Run ("show"));
	}
}
