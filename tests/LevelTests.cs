/*
 * Drives whole levels through Play, which starts a scene fresh and feeds the host scripted
 * commands, then checks the printed output, object state and saved preferences. The tests cover
 * the hero's movement and collision, the portal that starts a run, the police rank screens and
 * enemy waves, each enemy kind, the enemy pool and its Bahemoth, and the end screen with its high
 * scores and unlocks. Saved preferences come from temporary files built by Prefs, and each test
 * that makes one deletes it at its end. Every test begins through Play.Start or Play.Loose, so
 * each one works on a freshly loaded scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Read fresh on each access, because each test's start loads a new scene with its own
	/// GameManager.
	/// </summary>
	static GameManager Game { get { return Play.Game; } }
	/// <summary>
	/// Looked up each time rather than cached, since entering the portal replaces the hero object
	/// with another class's clone.
	/// </summary>
	static GameObject Hero { get { return Play.Hero; } }

	[Fact]
	public void PlayerSpawnsWalksJumpsLandsAndTurns ()
	{
		Play.Start ("LevelEasy");
		// Sixty frames let the hero spawn and settle; show prints each object with its position
		// and animation, and the expected line has BOB standing idle on the floor at y -1.5.
		string shown = Play.Run ("wait 60", "show");
		Assert.Contains ("BOB(Clone) [PlayerClass] at (0.00, -1.50) anim BOB:idle", shown);
		// Holding left for 30 frames carries the hero past x -1 and flips it by setting
		// localScale.x to -1.
		Play.Run ("hold Horizontal -1 30");
		Assert.True (Hero.transform.position.x < -1);
		Assert.Equal (-1, Hero.transform.localScale.x);
		Assert.Equal ("walking", Hero.GetComponent<Animator> ().State);
		// The jump sound plays on the press, and ten frames later the hero is above -1 and in the
		// notGrounded state.
		Assert.Contains ("sound: SFX_JUMP01", Play.Run ("press Jump", "wait 10"));
		Assert.True (Hero.transform.position.y > -1);
		Assert.Equal ("notGrounded", Hero.GetComponent<Animator> ().State);
		// A five-frame tap to the right turns it back, and the 60-frame wait lets it fall to rest
		// at -1.5 again, checked to two decimal places.
		Play.Run ("hold Horizontal 1 5", "wait 60");
		Assert.Equal (-1.5f, Hero.transform.position.y, 2);
		Assert.Equal (1, Hero.transform.localScale.x);
		Assert.Equal ("idle", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void MovesStopAtTheNearestSurfaceAnyRayMeets ()
	{
		Play.Start ("LevelEasy");
		Play.Run ("wait 60");
		// Move is called directly instead of through frames, so each assertion sees the result of
		// a single step.
		CustomPhysics body = Hero.GetComponent<CustomPhysics> ();
		// The left ray meets the floor 1.5 below; the right one meets a ledge 0.5 below.
		Scenes.Solid ("Ledge", "Ground", 0.6f, -1.5f, 0.6f, 1);
		// Starting at y 0 with a downward move of 2, the floor alone would allow the drop to -1.5;
		// ending above -0.6 shows the step was cut at the nearer ledge.
		Hero.transform.position = new Vector3 (0, 0);
		body.Move (new Vector2 (0, -2));
		Assert.True (body.grounded);
		Assert.True (Hero.transform.position.y > -0.6f);
		// The bottom ray meets a ledge 1 ahead; the middle one meets a ledge 0.2 ahead.
		Scenes.Solid ("Ledge", "Ground", 1.7f, 1.5f, 0.6f, 0.4f);
		Scenes.Solid ("Ledge", "Ground", 0.8f, 2, 0.4f, 0.4f);
		// From (0, 2) a move of 2 to the right would pass x 0.3; stopping short of it shows the
		// step was clipped by the ledge 0.2 ahead rather than the one 1 ahead, and hitRight is
		// set.
		Hero.transform.position = new Vector3 (0, 2);
		body.Move (new Vector2 (2, 0));
		Assert.True (body.hitRight);
		Assert.True (Hero.transform.position.x < 0.3f);
	}

	[Fact]
	public void PortalStartsTheGameScoresSwapsTheCharacterAndMoves ()
	{
		Play.Start ("LevelEasy");
		// After ten frames the hero has not reached the portal, so gameStarted is still false.
		Play.Run ("wait 10");
		Assert.False (GameManager.gameStarted);
		// Walking right for 25 frames reaches the portal at x 3, which scores 1, starts the game
		// and swaps BOB for another class no higher than currentplayerCapped.
		string shown = Play.Run ("hold Horizontal 1 25");
		Assert.Contains ("sound: SFX_PORTAL01", shown);
		Assert.True (GameManager.gameStarted);
		Assert.Equal (1, Game.gameScore);
		Assert.NotEqual (PlayerControllerScript.PLAYER_CLASS.BOB, PlayerControllerScript.playerClass);
		Assert.True ((int)PlayerControllerScript.playerClass <= Game.currentplayerCapped);
		Assert.Equal (PlayerControllerScript.playerClass + "(Clone)", Hero.name);
		// Entering leaves particles behind and moves the portal away from x 3 while keeping it at
		// y -1.4.
		Assert.NotNull (Play.Find ("PortalParticles(Clone)"));
		Assert.NotEqual (3f, Play.Find ("Portal").transform.position.x);
		Assert.Equal (-1.4f, Play.Find ("Portal").transform.position.y, 2);
	}

	/// <summary>Starts a level and enters the portal, then waits out the first rank screen.</summary>
	static void StartPlaying (string level = "LevelEasy", string prefs = null)
	{
		Play.Start (level, prefs);
		Play.Run ("wait 10", "hold Horizontal 1 25", "wait 125");
	}

	[Fact]
	public void PoliceRankPausesRisesWithTimeAndSpawnsWaves ()
	{
		Play.Start ("LevelEasy");
		// One frame after the portal the rank screen is up, with isPaused set and timeScale at 0.
		Play.Run ("wait 10", "hold Horizontal 1 25", "wait 1");
		Assert.True (GameManager.isPaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("ShowUI", Play.Find ("PoliceBadge").GetComponent<Animator> ().State);
		Transform badge = Play.Find ("PoliceBadge").transform;
		Assert.Equal (5, badge.childCount);
		Assert.Equal ("Activate", badge.GetChild (0).GetComponent<Animator> ().State);
		Assert.Equal ("Show_star01", badge.GetChild (1).GetComponent<Animator> ().State);
		// After 125 frames the badge hides and play resumes.
		Play.Run ("wait 125");
		Assert.False (GameManager.isPaused);
		Assert.Equal ("HideUI", Play.Find ("PoliceBadge").GetComponent<Animator> ().State);
		// With the hero put at x 8, 200 frames pass; by then no PoliceStars object remains at the
		// root and NormalBots have appeared, but no HopperBot.
		Hero.transform.position = new Vector3 (8, -1.5f);
		Play.Run ("wait 200");
		Assert.DoesNotContain (Engine.SceneObjects (), go => go.name == "PoliceStars(Clone)" && go.transform.parent == null);
		Assert.NotNull (Play.Find ("NormalBot(Clone)"));
		Assert.Null (Play.Find ("HopperBot(Clone)"));

		Animator warning = Play.Find ("PoliceWarning").GetComponent<Animator> ();
		// Each rank is reached by setting gameTimer just past 20 seconds per rank above 1: rank 2
		// at 20.5, rank 5 at 80.5. One frame later the rank sound plays and the warning shows
		// Alert; 160 frames later it reads NoAlert and the game is not paused.
		for (int rank = 2; rank <= 5; rank++) {
			Game.gameTimer = 20 * (rank - 1) + 0.5f;
			Assert.Contains ("sound: SFX_POLICERANK", Play.Run ("wait 1"));
			Assert.Equal (rank, GameManager.enemyRank);
			Assert.Equal ("Alert", warning.State);
			Play.Run ("wait 160");
			Assert.Equal ("NoAlert", warning.State);
			Assert.False (GameManager.isPaused);
		}
		// A timer of 200 is far past the rank-5 mark, yet the rank stays 5; 400 more frames then
		// bring at least one enemy that is not a NormalBot.
		Game.gameTimer = 200;
		Play.Run ("wait 1");
		Assert.Equal (5, GameManager.enemyRank);
		Play.Run ("wait 400");
		Assert.NotEmpty (Play.Children ("AllEnemyList").FindAll (n => n != "NormalBot(Clone)"));
	}

	/// <summary>
	/// Play.Enemy adds and places the enemy; the moving and facing directions are then set to the
	/// same value.
	/// </summary>
	static EnemyClassScript Spawn (int type, float x, float y, bool right)
	{
		EnemyClassScript enemy = Play.Enemy (type, x, y);
		enemy.moveRight = enemy.facingRight = right;
		return enemy;
	}

	[Fact]
	public void EnemyWalksTurnsAtWallsAndDetainsThePlayerItTouches ()
	{
		Play.Loose ("LevelEasy");
		// Spawned at x -8 heading left, within 40 frames the bot has turned: it moves right,
		// localScale.x is 1 and it walks.
		EnemyClassScript bot = Spawn (0, -8, -1.2f, false);
		Play.Run ("wait 40");
		Assert.True (bot.moveRight);
		Assert.Equal (1, bot.transform.localScale.x);
		Assert.Equal ("Walking", bot.anim.State);
		float x = bot.transform.position.x;
		Play.Run ("wait 10");
		Assert.True (bot.transform.position.x > x);
		// Putting the bot on the hero detains it within two frames, shown by the die sound and the
		// hero's die state.
		bot.transform.position = Hero.transform.position;
		Assert.Contains ("sound: SFX_DIE01", Play.Run ("wait 2"));
		Assert.Equal ("die", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void HopperHopsAndCloakerCloaks ()
	{
		Play.Loose ();
		EnemyClassScript hopper = Spawn (1, -7, -1.2f, false);
		var cloaker = (EnemyCloakerScript)Spawn (2, -4, -1.2f, false);
		// top starts well below the level and keeps the highest y the hopper reaches over 60
		// single-frame steps; above -0.5 counts as a hop from its -1.2 start.
		float top = -10;
		for (int i = 0; i < 60; i++) {
			Play.Run ("wait 1");
			top = System.Math.Max (top, hopper.transform.position.y);
		}
		Assert.True (top > -0.5f);
		// By 130 frames the cloaker is cloaked: untagged and with killPlayer off.
		Play.Run ("wait 70");
		Assert.True (cloaker.isCloaking);
		Assert.Equal ("Untagged", cloaker.tag);
		Assert.False (cloaker.killPlayer);
		// Damage lands while cloaked: Hurt(5) leaves enemyHealth at 3.
		cloaker.Hurt (5);
		Assert.Equal (3, cloaker.enemyHealth);
		// After 120 more frames the cloak ends and it is tagged Enemy with killPlayer on again.
		Play.Run ("wait 120");
		Assert.False (cloaker.isCloaking);
		Assert.Equal ("Enemy", cloaker.tag);
		Assert.True (cloaker.killPlayer);
	}

	[Fact]
	public void FloaterBobsThenChasesThePlayerOrAPit ()
	{
		Play.Loose ("LevelEasy");
		var floater = (EnemyFloaterBotScript)Spawn (3, -7, -1.2f, false);
		// The second floater starts at x 3.5 facing right and, within 30 frames, chases the object
		// named Pit.
		var pitChaser = (EnemyFloaterBotScript)Spawn (3, 3.5f, -1.2f, true);
		Play.Run ("wait 30");
		Assert.True (floater.transform.position.y > -1.5f);
		Assert.Equal ("Normal", floater.enemyState);
		Assert.Equal ("Chase", pitChaser.enemyState);
		Assert.Equal ("Pit", pitChaser.target.name);
		// Placing the hero 2 to the right of the first floater switches it from Normal to Chase,
		// with the hero as target, within two frames.
		Hero.transform.position = floater.transform.position + new Vector3 (2, 0);
		Play.Run ("wait 2");
		Assert.Equal ("Chase", floater.enemyState);
		Assert.Equal (Hero.transform, floater.target);
		// The hero lands below the floater, which comes down and detains it; the pit chaser falls in.
		Assert.Contains ("sound: SFX_DIE01", Play.Run ("wait 120"));
		// A destroyed Unity object compares equal to null, which is how the pit chaser's removal
		// is checked.
		Assert.True (pitChaser == null);
	}

	[Fact]
	public void MegaBotSeesThePlayerTransformsShootsAndReturns ()
	{
		// Loose with debug on in the tutorial level; the mega bot at x -3 faces right and starts
		// transforming within two frames.
		Play.Loose ("LevelTutorial", true);
		EnemyClassScript mega = Spawn (4, -3, -1.2f, true);
		Play.Run ("wait 2");
		Assert.Equal ("TransformOn", mega.anim.State);
		// 32 frames later it shoots: the bullet is tagged Bullet and moves right at 8, and 20
		// frames after that the bot is idle.
		string shown = Play.Run ("wait 32");
		Assert.Contains ("sound: SFX_MEGASHOOT", shown);
		Assert.Equal ("Attack", mega.anim.State);
		GameObject bullet = Play.Find ("MegaBotBullet(Clone)");
		Assert.Equal ("Bullet", bullet.tag);
		Assert.Equal (8, bullet.rigidbody2D.velocity.x);
		Play.Run ("wait 20");
		Assert.Equal ("Idle", mega.anim.State);
		// With the hero moved to x 8 it transforms off by 70 frames and walks right again 40
		// frames later.
		Hero.transform.position = new Vector3 (8, -1.5f);
		Play.Run ("wait 70");
		Assert.Equal ("TransformOff", mega.anim.State);
		float x = mega.transform.position.x;
		Play.Run ("wait 40");
		Assert.Equal ("Walking", mega.anim.State);
		Assert.True (mega.transform.position.x > x);
		// Seen again, it transforms again before it shoots.
		Hero.transform.position = new Vector3 (mega.transform.position.x + 2, -1.5f);
		Play.Run ("wait 2");
		Assert.Equal ("TransformOn", mega.anim.State);
	}

	[Fact]
	public void EnemiesFallingIntoTheHoleFillThePoolAndCallTheBahemoth ()
	{
		Play.Loose ();
		// Starting the pool at 13, two bots dropped at x 5.75 raise it to 15, which updates the
		// pool text and spawns one Bahemoth that then moves.
		GameManager.enemyPool = 13;
		Spawn (0, 5.75f, -2.5f, true);
		Spawn (0, 5.75f, -3.5f, false);
		Play.Run ("wait 120");
		Assert.Equal (15, GameManager.enemyPool);
		Assert.Equal ("15", Play.Find ("EnemyPoolText").GetComponent<TextMesh> ().text);
		EnemyClassScript bahemoth = Play.Find ("Bahemoth(Clone)").GetComponent<EnemyClassScript> ();
		Assert.Equal (1, Game.spawnedBahemoth);
		float x = bahemoth.transform.position.x;
		Play.Run ("wait 30");
		Assert.NotEqual (x, bahemoth.transform.position.x);
	}

	[Fact]
	public void PoolIsCappedAtTheNextBahemothThreshold ()
	{
		Play.Start ("LevelEasy");
		Play.Run ("wait 1");
		// Twenty additions stop at 15 while spawnedBahemoth is 0; with it set to 1 the same twenty
		// stop at 30.
		for (int i = 0; i < 20; i++) Game.AddEnemyPool ();
		Assert.Equal (15, GameManager.enemyPool);
		Game.spawnedBahemoth = 1;
		for (int i = 0; i < 20; i++) Game.AddEnemyPool ();
		Assert.Equal (30, GameManager.enemyPool);
	}

	/// <summary>
	/// Builds a temporary preferences file from a compact string: spaces become tabs and semicolons
	/// newlines, so "A int 1;B string X" becomes two lines of key, type and value. Values therefore
	/// cannot hold spaces or semicolons, and the caller deletes the file.
	/// </summary>
	static string Prefs (string lines)
	{
		string file = Path.GetTempFileName ();
		File.WriteAllText (file, lines.Replace (' ', '\t').Replace (';', '\n'));
		return file;
	}

	/// <summary>
	/// Fills all five easy leaderboard slots with 9; the trailing semicolon lets more entries be
	/// appended.
	/// </summary>
	const string FullBoard = "HIGHSCOREEASY0 int 9;HIGHSCOREEASY1 int 9;HIGHSCOREEASY2 int 9;HIGHSCOREEASY3 int 9;HIGHSCOREEASY4 int 9;";

	[Fact]
	public void FallingDetainsThePlayerSavesAndShowsTheEndScreen ()
	{
		// Holding right for 300 frames carries the hero past the portal and into a fall that
		// detains it.
		string prefs = Prefs (FullBoard + "UnlockedLevel int 1;TOTALSCORESEASY int 3");
		Play.Start ("LevelEasy", prefs);
		string shown = Play.Run ("wait 10", "hold Horizontal 1 300", "wait 100", "show");
		int score = Game.gameScore;
		Assert.True (score > 0);
		Assert.Contains ("sound: SFX_DIE01", shown);
		Assert.Contains ("gui Label \"You have been detained!\" Title", shown);
		Assert.Contains ("gui Label \"Final Score : " + score + "\" EndScreenContent", shown);
		Assert.Contains ("gui Label \"Enemies Killed : 0\" EndScreenContent", shown);
		// With a saved total of 3 and, say, a run score of 4, the label would read 15 - 3 - 4 = 8.
		Assert.Contains ("gui Label \"Score Needed to Next Unlock : " + (15 - 3 - score) + "\" EndScreenContent", shown);
		Assert.Contains ("gui Label \"LeaderBoard - EASY\" Content", shown);
		Assert.Contains ("Overlay at (0.00, 0.00) anim Overlay:ShowUI", shown);
		// The run's score is added to TOTALSCORESEASY and UnlockedLevel rises from 1 to 2, both
		// written back to the file.
		Assert.Contains ("TOTALSCORESEASY\tint\t" + (3 + score), File.ReadAllText (prefs));
		Assert.Contains ("UnlockedLevel\tint\t2", File.ReadAllText (prefs));
		// Replay reloads LevelEasy; dying again and pressing Exit leads to MainMenu.
		Assert.Contains ("scene: LevelEasy", Play.Run ("press Replay", "wait 1"));
		Assert.Contains ("scene: MainMenu", Play.Run ("wait 10", "hold Horizontal 1 300", "wait 100", "press Exit", "wait 1"));
		File.Delete (prefs);
	}

	[Fact]
	public void NewHighScoreTakesAShortNameAndGoesOnTheLeaderboard ()
	{
		// A single saved entry of 50 named TOP, so a lower new score takes the second row.
		string prefs = Prefs ("HIGHSCOREEASY0 int 50;NAMEEASY0 string TOP");
		Play.Start ("LevelEasy", prefs);
		string shown = Play.Run ("wait 10", "hold Horizontal 1 300", "wait 100", "show");
		Assert.Contains ("gui Label \"NEW HIGH SCORE!\" HighScore", shown);
		// Return on an empty field is refused with a prompt for at least one letter.
		Assert.Contains ("gui Label \"Atleast one Letters\" HighScore", Play.Run ("key Return", "wait 1", "show"));
		// The two type commands give AB!cd9 then 9Z, and the field holds ABcd: the non-letters are
		// dropped and the Z is not added after four letters.
		Assert.Contains ("gui TextField \"ABcd\"", Play.Run ("type AB!cd9", "type 9Z", "wait 1", "show"));
		shown = Play.Run ("key Return", "wait 1", "show");
		Assert.Contains ("gui Label \"ABcd\" EndScreenContent at (850, 330)", shown);
		Assert.Contains ("gui Label \"" + Game.gameScore + "\" EndScreenContent at (990, 330)", shown);
		// The leaderboard scene lists TOP at y 1.00 and the new name one row below at 0.20.
		shown = Play.Run ("load Leaderboard", "wait 1", "show");
		Assert.Contains ("RowText(Clone) at (-0.85, 0.20) text \"ABcd\"", shown);
		Assert.Contains ("RowText(Clone) at (-0.85, 1.00) text \"TOP\"", shown);
		File.Delete (prefs);
	}

	[Fact]
	public void PassingAnUnlockTotalShowsTheNewCharacterAndPauses ()
	{
		// A saved easy total of 4 plus the portal's point makes PAHLAWAN the class and pauses the
		// game on the unlock screen.
		string prefs = Prefs ("TOTALSCORESEASY int 4");
		Play.Start ("LevelEasy", prefs);
		Play.Run ("wait 10", "hold Horizontal 1 25", "wait 1");
		Assert.Equal (PlayerControllerScript.PLAYER_CLASS.PAHLAWAN, PlayerControllerScript.playerClass);
		Assert.True (GameManager.isPaused);
		string shown = Play.Run ("show");
		Assert.Contains ("UnlockedCharacterHolder at (0.00, 0.00) anim UnlockedCharacterHolder:ShowUI", shown);
		Assert.Contains ("BobName at (0.00, -1.00) text \"PAHLAWANBob\"", shown);
		Assert.Contains ("BobDesc at (0.00, -2.00) text \"I’m Not Hang Tuah\"", shown);
		// After 160 frames the unlock screen hides and the police badge screen shows, so the two
		// screens run one after the other.
		Play.Run ("wait 160");
		Assert.Equal ("HideUI", Play.Find ("UnlockedCharacterHolder").GetComponent<Animator> ().State);
		Assert.Equal ("ShowUI", Play.Find ("PoliceBadge").GetComponent<Animator> ().State);
		File.Delete (prefs);
	}

	[Fact]
	public void HudShowsScoreOrbsAndTheSpecialOrItsCooldown ()
	{
		StartPlaying ();
		string cls = PlayerControllerScript.playerClass.ToString ();
		string shown = Play.Run ("show");
		// Before any special is used, the HUD shows the score, zero orbs and the class's SpecialOn
		// label.
		Assert.Contains ("gui Label \"" + Game.gameScore + "\" Score", shown);
		Assert.Contains ("gui Label \"X 0\" EnergyCount", shown);
		Assert.Contains ("gui Label \"" + cls + "SpecialOn\"", shown);
		Game.AddEnergyOrb ();
		// With one orb added, five frames after pressing Special the HUD shows X 1, SpecialOff and
		// a cooldown of 15.
		shown = Play.Run ("press Special", "wait 5", "show");
		Assert.Contains ("gui Label \"X 1\" EnergyCount", shown);
		Assert.Contains ("gui Label \"" + cls + "SpecialOff\"", shown);
		Assert.Contains ("gui Label \"15\" SpecialCoolDown", shown);
	}

	[Theory]
	[InlineData (12, "20 P0, 12 , 10 P1, 8 P2, 0 P3")]
	[InlineData (10, "20 P0, 10 P1, 10 , 8 P2, 0 P3")]
	[InlineData (30, "30 , 20 P0, 10 P1, 8 P2, 0 P3")]
	public void HighScoreInsertsIntoTheDescendingList (int score, string board)
	{
		Play.Start ("LevelEasy");
		Play.Run ("wait 1");
		// Five slots 20, 10, 8, 0, 0 named P0 to P4; SetHighScore inserts the score with an empty
		// name and drops the last row. So 12 lands between 20 and 10, 10 goes after the existing
		// 10 so the older tie stays above, and 30 goes first.
		int[] scores = { 20, 10, 8, 0, 0 };
		var rows = new System.Collections.Generic.List<string> ();
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt ("HIGHSCOREEASY" + i, scores [i]);
			PlayerPrefs.SetString ("NAMEEASY" + i, "P" + i);
		}
		Game.gameScore = score;
		Game.SetHighScore ();
		for (int i = 0; i < 5; i++) rows.Add (PlayerPrefs.GetInt ("HIGHSCOREEASY" + i) + " " + PlayerPrefs.GetString ("NAMEEASY" + i));
		Assert.Equal (board, string.Join (", ", rows));
	}

	[Theory]
	[InlineData (0, 0, 0, 2)]
	[InlineData (30, 0, 0, 5)]
	[InlineData (60, 30, 20, 9)]
	[InlineData (200, 0, 0, 9)]
	[InlineData (50, 50, 50, 10)]
	public void SavedTotalsUnlockCharacterTiers (int easy, int normal, int hard, int cap)
	{
		// Each row gives the saved easy, normal and hard totals and the cap they reach: all zero
		// gives 2, easy 30 gives 5, easy 200 alone stops at 9, and 50 on every difficulty gives
		// 10.
		string prefs = Prefs ("TOTALSCORESEASY int " + easy + ";TOTALSCORESNORMAL int " + normal + ";TOTALSCORESHARD int " + hard);
		Play.Start ("LevelEasy", prefs);
		Play.Run ("wait 1");
		Assert.Equal (cap, Game.currentplayerCapped);
		File.Delete (prefs);
	}

	[Theory]
	[InlineData ("LevelEasy", 1, 2)]
	[InlineData ("LevelEasy", 0, 0)]
	[InlineData ("LevelNormal", 3, 3)]
	[InlineData ("LevelHard", 3, 3)]
	public void DetentionUnlocksTheNextLevelOnlyFromTheHighestUnlocked (string level, int unlocked, int after)
	{
		// UnlockedLevel is set after the scene starts, then isAlive is cleared to end the run.
		// Only LevelEasy at 1 raises it, to 2; LevelEasy at 0, and Normal or Hard at 3, leave it
		// unchanged.
		Play.Start (level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		Play.Run ("wait 1");
		GameManager.isAlive = false;
		Play.Run ("wait 1");
		Assert.Equal (after, PlayerPrefs.GetInt ("UnlockedLevel"));
	}
}
