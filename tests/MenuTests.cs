/*
 * Checks the menu scenes by starting each fresh, clicking or hovering buttons through host
 * commands and reading the printed scene, where each object line gives its name, component,
 * position, button number, state and sprite. The splash screen leads to the main menu, whose
 * buttons load the other scenes; level selection enables buttons from UnlockedLevel, and the
 * leaderboard and trophy room read saved scores. A scene change appears in the output as a scene
 * line, which the tests use to confirm navigation.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashScreenReachesTheMainMenu ()
	{
		Play.Start ("SplashScreen");
		// The splash has not finished after 300 frames but has by 400.
		string shown = Play.Run ("wait 300", "show");
		Assert.DoesNotContain ("scene: MainMenu", shown);
		shown = Play.Run ("wait 100", "show");
		Assert.Contains ("scene: MainMenu", shown);
		Assert.Contains ("PlayButton [Button] at (0.00, 1.50) button 1", shown);
		Assert.Contains ("ExitButton [Button] at (0.00, -2.50) button 5", shown);
		Assert.Contains ("Overlay at (0.00, 0.00) anim Overlay:Show", shown);
		// Loading MainMenu directly instead of from the splash leaves the overlay with an empty
		// animation state.
		Play.Run ("load MainMenu", "wait 1");
		Assert.Equal ("", Play.Find ("Overlay").GetComponent<Animator> ().State);
	}

	[Theory]
	[InlineData ("PlayButton", "LevelSelection")]
	[InlineData ("LeaderboardButton", "Leaderboard")]
	[InlineData ("TrophyRoomButton", "TrophyRoom")]
	[InlineData ("CreditsButton", "Credits")]
	public void MainMenuButtonsLoadTheirScenes (string button, string scene)
	{
		Play.Start ("MainMenu");
		string shown = Play.Run ("click " + button, "wait 1");
		// Splitting on the click sound and subtracting one counts its occurrences: one sound per
		// click, and the scene line is the last thing printed.
		Assert.Equal (1, shown.Split ("sound: SFX_UI_BUTTONCLICK").Length - 1);
		Assert.EndsWith ("scene: " + scene + "\n", shown);
	}

	[Fact]
	public void ExitQuitsAndAFocusedButtonShowsItsHoverSprite ()
	{
		Play.Start ("MainMenu");
		// The mouse is placed at the button's screen point, and two frames later the button shows
		// its hover sprite.
		Input.mousePosition = Camera.main.WorldToScreenPoint (Play.Find ("ExitButton").transform.position);
		Assert.Contains ("ExitButton [Button] at (0.00, -2.50) button 5 sprite ExitButtonHover", Play.Run ("wait 2", "show"));
		Play.Run ("click ExitButton");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void MainMenuWalkerTurnsAtItsWaypointAndSwapsCharacters ()
	{
		Play.Start ("MainMenu");
		Transform holder = Play.Find ("MasterHolder").transform;
		Animator enemy = Play.Find ("EnemySpriteHolder").GetComponent<Animator> ();
		// After 60 frames the walker faces right; by 150 it has turned (localScale.x -1), walks,
		// and the hero look is no longer BOB.
		Play.Run ("wait 60");
		Assert.Equal (1, holder.localScale.x);
		Assert.Equal ("NormalEnemy", enemy.runtimeAnimatorController.name);
		Play.Run ("wait 90");
		Assert.Equal (-1, holder.localScale.x);
		Assert.Equal ("Walking", enemy.State);
		Assert.NotEqual ("BOB", Play.Find ("BobSpriteHolder").GetComponent<Animator> ().runtimeAnimatorController.name);
		// At each swap the floater's and the hopper's looks move their own way; the other looks walk.
		var seen = new System.Collections.Generic.HashSet<string> ();
		for (int i = 0; i < 40; i++, Play.Run ("wait 30")) {
			string look = enemy.runtimeAnimatorController.name;
			seen.Add (look);
			Assert.Equal (look == "FloaterEnemy" || look == "HopperEnemy" ? look : "NormalEnemy", Play.Find ("EnemyHolder").GetComponent<Animator> ().State);
		}
		Assert.Equal (5, seen.Count);
	}

	[Fact]
	public void LevelSelectionEnablesUnlockedLevelsAndLoadsThem ()
	{
		Play.Start ("LevelSelection");
		// A fresh start creates UnlockedLevel at 0: only the tutorial is enabled, and clicking
		// Easy loads nothing.
		string shown = Play.Run ("wait 1", "show");
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (PlayerPrefs.HasKey ("UnlockedLevel"));
		Assert.Contains ("TutorialButton [Button] at (-4.50, 0.00) button 1 sprite", shown);
		Assert.Contains ("EasyButton [Button] at (-1.50, 0.00) button 2 disabled", shown);
		Assert.DoesNotContain ("scene:", Play.Run ("click EasyButton", "wait 1"));
		// At UnlockedLevel 2 Normal loads but Hard stays disabled.
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		Play.Run ("load LevelSelection", "wait 1");
		Assert.Contains ("HardButton [Button] at (4.50, 0.00) button 4 disabled", Play.Run ("show"));
		Assert.Contains ("scene: LevelNormal", Play.Run ("click NormalButton", "wait 1"));
		Play.Run ("load LevelSelection", "wait 1");
		Assert.Contains ("scene: MainMenu", Play.Run ("click BackButton", "wait 1"));
	}

	[Fact]
	public void LeaderboardShowsSavedScoresPagesAndResets ()
	{
		string prefs = Path.GetTempFileName ();
		// Only the normal board has an entry, so the easy page shows NONE and Prev is disabled on
		// this first page.
		File.WriteAllText (prefs, "HIGHSCORENORMAL0\tint\t42\nNAMENORMAL0\tstring\tANNA\nPLAYERNORMAL0\tint\t5\nUnlockedLevel\tint\t3\n");
		Play.Start ("Leaderboard", prefs);
		string shown = Play.Run ("wait 1", "show");
		Assert.Contains ("Title at (0.00, 3.00) text \"Leaderboard - EASY\"", shown);
		Assert.Contains ("RowText(Clone) at (-0.85, 1.00) text \"NONE\"", shown);
		Assert.Contains ("PrevButton [Button] at (-6.00, 0.00) button 1 disabled", shown);
		shown = Play.Run ("click NextButton", "wait 1", "show");
		Assert.Contains ("Title at (0.00, 3.00) text \"Leaderboard - NORMAL\"", shown);
		Assert.Contains ("RowText(Clone) at (-0.85, 1.00) text \"ANNA\"", shown);
		Assert.Contains ("RowText(Clone) at (3.10, 1.00) text \"42\"", shown);
		// The row also shows a character holder for the saved player entry.
		Assert.Contains ("PlayerHolder(Clone) at (1.30, 0.60) anim WILDWEST:", shown);
		shown = Play.Run ("click NextButton", "wait 1", "show");
		Assert.Contains ("Leaderboard - HARD", shown);
		Assert.Contains ("NextButton [Button] at (6.00, 0.00) button 2 disabled", shown);
		// Reset on the normal page writes NONE and 0 into its rows and the file but keeps
		// UnlockedLevel at 3.
		shown = Play.Run ("click PrevButton", "wait 1", "click ResetButton", "wait 1", "show");
		Assert.Contains ("RowText(Clone) at (-0.85, 1.00) text \"NONE\"", shown);
		Assert.Contains ("RowText(Clone) at (3.10, 1.00) text \"0\"", shown);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Contains ("NAMENORMAL0\tstring\tNONE", File.ReadAllText (prefs));
		Assert.Contains ("scene: MainMenu", Play.Run ("click BackButton", "wait 1"));
		File.Delete (prefs);
	}

	[Fact]
	public void TrophyRoomShowsUnlockedSlotsAndTheirInfo ()
	{
		Play.Start ("TrophyRoom");
		// The totals are set after the first load, so the scene is reloaded to read them; easy 20
		// with hard 10 unlock five slots, the fifth showing CHINA and none showing WILDWEST.
		PlayerPrefs.SetInt ("TOTALSCORESEASY", 20);
		PlayerPrefs.SetInt ("TOTALSCORESHARD", 10);
		string shown = Play.Run ("load TrophyRoom", "wait 1", "show");
		Assert.Equal (5, shown.Split ("PlayerButton(Clone) [Button]").Length - 1);
		Assert.Equal (5, shown.Split ("anim Capsule:Unlocked").Length - 1);
		Assert.Contains ("PlayerHolder(Clone) at (4.00, 0.90) anim CHINA:", shown);
		Assert.DoesNotContain ("WILDWEST", shown);

		// Opening an info panel disables all five player buttons and shows Back as disabled; the
		// next Back click hides the panel and leaves nothing disabled.
		shown = Play.Run ("click PlayerButton(Clone) 3", "wait 1", "show");
		Assert.Equal ("PAHLAWANInfo", Play.Find ("BobInfoPanel").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Contains ("PlayerInfoPanel(Clone) at (0.00, 0.00) anim PlayerInfoPanel:ShowUI", shown);
		Assert.Contains ("BackButton [Button] at (0.00, -4.00) button 20 disabled", shown);
		Assert.Equal (5, shown.Split (" disabled sprite PlayerButtonDisabled").Length - 1);

		shown = Play.Run ("click BackButton", "wait 1", "show");
		Assert.Contains ("anim PlayerInfoPanel:HideUI", shown);
		Assert.DoesNotContain ("disabled", shown);
		Assert.Contains ("scene: MainMenu", Play.Run ("click BackButton", "wait 1"));
	}

	[Fact]
	public void CreditsGoBackToTheMainMenu ()
	{
		Play.Start ("Credits");
		Assert.Contains ("scene: MainMenu", Play.Run ("click BackButton", "wait 1"));
	}
}
