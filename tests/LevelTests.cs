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
}
