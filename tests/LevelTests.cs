using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static GameManager Game { get { return Play.Find ("GameManager").GetComponent<GameManager> (); } }
	static GameObject Hero { get { return PlayerControllerScript.player; } }

	[Fact]
	public void PlayerSpawnsWalksJumpsLandsAndTurns ()
	{
		Play.Start ("LevelEasy");
		string shown = Play.Run ("wait 60", "show");
		Assert.Contains ("BOB(Clone) [PlayerClass] at (0.00, -1.50) anim BOB:idle", shown);
		Play.Run ("hold Horizontal -1 30");
		Assert.True (Hero.transform.position.x < -1);
		Assert.Equal (-1, Hero.transform.localScale.x);
		Assert.Equal ("walking", Hero.GetComponent<Animator> ().State);
		Assert.Contains ("sound: SFX_JUMP01", Play.Run ("press Jump", "wait 10"));
		Assert.True (Hero.transform.position.y > -1);
		Assert.Equal ("notGrounded", Hero.GetComponent<Animator> ().State);
		Play.Run ("hold Horizontal 1 5", "wait 60");
		Assert.Equal (-1.5f, Hero.transform.position.y, 2);
		Assert.Equal (1, Hero.transform.localScale.x);
		Assert.Equal ("idle", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void PortalStartsTheGameScoresSwapsTheCharacterAndMoves ()
	{
		Play.Start ("LevelEasy");
		Play.Run ("wait 10");
		Assert.False (GameManager.gameStarted);
		string shown = Play.Run ("hold Horizontal 1 25");
		Assert.Contains ("sound: SFX_PORTAL01", shown);
		Assert.True (GameManager.gameStarted);
		Assert.Equal (1, Game.gameScore);
		Assert.NotEqual (PlayerControllerScript.PLAYER_CLASS.BOB, PlayerControllerScript.playerClass);
		Assert.True ((int)PlayerControllerScript.playerClass <= Game.currentplayerCapped);
		Assert.Equal (PlayerControllerScript.playerClass + "(Clone)", Hero.name);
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
		Play.Run ("wait 10", "hold Horizontal 1 25", "wait 1");
		Assert.True (GameManager.isPaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("ShowUI", Play.Find ("PoliceBadge").GetComponent<Animator> ().State);
		Transform badge = Play.Find ("PoliceBadge").transform;
		Assert.Equal (5, badge.childCount);
		Assert.Equal ("Activate", badge.GetChild (0).GetComponent<Animator> ().State);
		Assert.Equal ("Show_star01", badge.GetChild (1).GetComponent<Animator> ().State);
		Play.Run ("wait 125");
		Assert.False (GameManager.isPaused);
		Assert.Equal ("HideUI", Play.Find ("PoliceBadge").GetComponent<Animator> ().State);
		Hero.transform.position = new Vector3 (8, -1.5f);
		Play.Run ("wait 200");
		Assert.NotNull (Play.Find ("NormalBot(Clone)"));
		Assert.Null (Play.Find ("HopperBot(Clone)"));

		Animator warning = Play.Find ("PoliceWarning").GetComponent<Animator> ();
		for (int rank = 2; rank <= 5; rank++) {
			Game.gameTimer = 20 * (rank - 1) + 0.5f;
			Assert.Contains ("sound: SFX_POLICERANK", Play.Run ("wait 1"));
			Assert.Equal (rank, GameManager.enemyRank);
			Assert.Equal ("Alert", warning.State);
			Play.Run ("wait 160");
			Assert.Equal ("NoAlert", warning.State);
			Assert.False (GameManager.isPaused);
		}
		Game.gameTimer = 200;
		Play.Run ("wait 1");
		Assert.Equal (5, GameManager.enemyRank);
		Play.Run ("wait 400");
		Assert.NotEmpty (Play.Children ("AllEnemyList").FindAll (n => n != "NormalBot(Clone)"));
	}

	/// <summary>A level with the game running but no rank screens, for watching enemies.</summary>
	static void Loose (string level = "LevelTutorial", bool debug = false)
	{
		Play.Start (level, null, debug);
		Play.Run ("wait 60");
		Game.policeRankCap = 0;
		GameManager.gameStarted = true;
	}

	static EnemyClassScript Spawn (int type, float x, float y, bool right)
	{
		Game.SpawnEnemy (type);
		Transform list = Play.Find ("AllEnemyList").transform;
		EnemyClassScript enemy = list.GetChild (list.childCount - 1).GetComponent<EnemyClassScript> ();
		enemy.transform.position = new Vector3 (x, y);
		enemy.moveRight = enemy.facingRight = right;
		return enemy;
	}

	[Fact]
	public void EnemyWalksTurnsAtWallsAndDetainsThePlayerItTouches ()
	{
		Loose ("LevelEasy");
		EnemyClassScript bot = Spawn (0, -8, -1.2f, false);
		Play.Run ("wait 40");
		Assert.True (bot.moveRight);
		Assert.Equal (-1, bot.transform.localScale.x);
		Assert.Equal ("Walking", bot.anim.State);
		float x = bot.transform.position.x;
		Play.Run ("wait 10");
		Assert.True (bot.transform.position.x > x);
		bot.transform.position = Hero.transform.position;
		Assert.Contains ("sound: SFX_DIE01", Play.Run ("wait 2"));
		Assert.Equal ("die", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void HopperHopsAndCloakerCloaks ()
	{
		Loose ();
		EnemyClassScript hopper = Spawn (1, -7, -1.2f, false);
		var cloaker = (EnemyCloakerScript)Spawn (2, -4, -1.2f, false);
		float top = -10;
		for (int i = 0; i < 60; i++) {
			Play.Run ("wait 1");
			top = System.Math.Max (top, hopper.transform.position.y);
		}
		Assert.True (top > -0.5f);
		Play.Run ("wait 70");
		Assert.True (cloaker.isCloaking);
		Assert.Equal ("Untagged", cloaker.tag);
		Assert.False (cloaker.killPlayer);
		cloaker.Hurt (5);
		Assert.Equal (3, cloaker.enemyHealth);
		Play.Run ("wait 120");
		Assert.False (cloaker.isCloaking);
		Assert.Equal ("Enemy", cloaker.tag);
		Assert.True (cloaker.killPlayer);
	}

	[Fact]
	public void FloaterBobsThenChasesThePlayerOrAPit ()
	{
		Loose ();
		var floater = (EnemyFloaterBotScript)Spawn (3, -7, -1.2f, false);
		var pitChaser = (EnemyFloaterBotScript)Spawn (3, 3.5f, -1.2f, true);
		Play.Run ("wait 30");
		Assert.True (floater.transform.position.y > -1.5f);
		Assert.Equal ("Normal", floater.enemyState);
		Assert.Equal ("Chase", pitChaser.enemyState);
		Assert.Equal ("Pit", pitChaser.target.name);
		Hero.transform.position = floater.transform.position + new Vector3 (2, 0);
		Play.Run ("wait 2");
		Assert.Equal ("Chase", floater.enemyState);
		Assert.Equal (Hero.transform, floater.target);
		float gap = Vector3.Distance (floater.transform.position, Hero.transform.position);
		Play.Run ("wait 20");
		Assert.True (Vector3.Distance (floater.transform.position, Hero.transform.position) < gap);
	}

	[Fact]
	public void MegaBotSeesThePlayerTransformsShootsAndReturns ()
	{
		Loose ("LevelTutorial", true);
		EnemyClassScript mega = Spawn (4, -3, -1.2f, true);
		Play.Run ("wait 2");
		Assert.Equal ("TransformOn", mega.anim.State);
		string shown = Play.Run ("wait 32");
		Assert.Contains ("sound: SFX_MEGASHOOT", shown);
		Assert.Equal ("Attack", mega.anim.State);
		GameObject bullet = Play.Find ("MegaBotBullet(Clone)");
		Assert.Equal ("Bullet", bullet.tag);
		Assert.Equal (8, bullet.rigidbody2D.velocity.x);
		Play.Run ("wait 20");
		Assert.Equal ("Idle", mega.anim.State);
		Hero.transform.position = new Vector3 (8, -1.5f);
		Play.Run ("wait 70");
		Assert.Equal ("TransformOff", mega.anim.State);
		float x = mega.transform.position.x;
		Play.Run ("wait 40");
		Assert.Equal ("Walking", mega.anim.State);
		Assert.True (mega.transform.position.x > x);
	}

	[Fact]
	public void EnemiesFallingIntoTheHoleFillThePoolAndCallTheBahemoth ()
	{
		Loose ();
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
		for (int i = 0; i < 20; i++) Game.AddEnemyPool ();
		Assert.Equal (15, GameManager.enemyPool);
		Game.spawnedBahemoth = 1;
		for (int i = 0; i < 20; i++) Game.AddEnemyPool ();
		Assert.Equal (30, GameManager.enemyPool);
	}
}
