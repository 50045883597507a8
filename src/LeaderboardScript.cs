/*
 * Shows a five-row leaderboard for EASY, NORMAL or HARD, read from PlayerPrefs keys built as
 * prefix plus level name plus row, e.g. HIGHSCORENORMAL2 for the third NORMAL score. Start builds
 * the rows once and seeds empty levels. Each frame ButtonEvent turns ButtonManager events into a
 * local buttonId, and CheckButtons applies it to level and greys out prev or next at the ends.
 * CheckPlayerHighscore then reloads all rows for the current level. Event ids 1 to 4 mean
 * previous, next, main menu and reset.
 */
using UnityEngine;

public class LeaderboardScript : MonoBehaviour {
	public Animator anim;
	public GUISkin customGUI;
	private int buttonId = -1;
	/// <summary>
	/// A 1-based index into gameLevel, kept within 1 to 3 by CheckButtons; one is subtracted before
	/// indexing.
	/// </summary>
	private int level = 1;

	public GameObject prevButton;
	public GameObject nextButton;
	public TextMesh titleText;
	public TextMesh guiText;
	public GameObject playerHolder;
	private GameObject[] playerInstance;
	private Animator[] playerInstanceAnim;
	public RuntimeAnimatorController[] player;
	private TextMesh[] playerRank;
	private TextMesh[] playerName;
	private TextMesh[] playerScore;

	private string[] gameLevel;
	public Transform allList;
	// Use this for initialization
	void Start () {
		SoundManagerScript.instance.PlayBGM(AudioClipID.BGM);
		InitializePlaceHolder();
		// These names are part of every PlayerPrefs key, so renaming one hides its saved scores.
		gameLevel = new string[3];
		gameLevel[0] = "EASY";
		gameLevel[1] = "NORMAL";
		gameLevel[2] = "HARD";
		// Runs after gameLevel is filled because it builds its keys from those names.
		InitiateHighScore();
	}
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
		CheckButtons();
		// Rows are reread from PlayerPrefs every frame after the button handling, so a level
		// change shows within the same frame.
		CheckPlayerHighscore();
		titleText.text = "Leaderboard - " + gameLevel[level-1].ToString();
	}
	
	private void InitializePlaceHolder() {
		playerRank = new TextMesh[5];
		playerName = new TextMesh[5];
		playerInstance = new GameObject[5];
		playerInstanceAnim = new Animator[5];
		playerScore = new TextMesh[5];
		
		// Rows are 0.8 units apart starting at y = 1, so row 4 sits at y = -2.2, and each
		// character sprite sits 0.4 below its row's text.
		for(var i = 0; i < 5; i++) {
			playerRank[i] = Instantiate(guiText, new Vector2(-3f ,1f-0.8f*i), Quaternion.identity) as TextMesh;
			playerRank[i].transform.parent = allList;
			playerName[i] = Instantiate(guiText, new Vector2(-0.85f ,1f-0.8f*i), Quaternion.identity) as TextMesh;
			playerName[i].transform.parent = allList;
			playerInstance[i] = Instantiate(playerHolder, new Vector2(1.3f ,0.6f-0.8f*i), Quaternion.identity) as GameObject;
			playerInstance[i].transform.parent = allList;
			playerInstanceAnim[i] = playerInstance[i].GetComponent<Animator>();
			playerScore[i] = Instantiate(guiText, new Vector2(3.1f ,1f-0.8f*i), Quaternion.identity) as TextMesh;
			playerScore[i].transform.parent = allList;
		}
	}
	
	private void CheckPlayerHighscore() {
		for (var i = 0; i < 5; i++) {
			playerRank[i].text = (i+1) + ".";
		}
		for (var j = 0; j < 5; j++) {
			playerName[j].text = PlayerPrefs.GetString("NAME" + gameLevel[level-1].ToString() + j);
		}
		for (var k = 0; k < 5; k++) {
			// The stored PLAYER value indexes the player array, so it must be within its length; a
			// missing key reads as 0.
			playerInstanceAnim[k].runtimeAnimatorController = player[PlayerPrefs.GetInt("PLAYER"+ gameLevel[level-1].ToString() + k)];
		} 
		for (var l = 0; l < 5; l++) {
			playerScore[l].text = PlayerPrefs.GetInt("HIGHSCORE" + gameLevel[level-1].ToString() + l).ToString();
		}
		
	
	}

	private void CheckButtons() {
		// A disabled ButtonScript also stops ButtonManager from giving that button focus, so
		// clicks cannot push level outside 1 to 3.
		if(level <= 1) {
			prevButton.GetComponent<ButtonScript>().disabled = true;
		}
		else {
			prevButton.GetComponent<ButtonScript>().disabled = false;
		}
		
		if(level >= 3) {
			nextButton.GetComponent<ButtonScript>().disabled = true;
		}
		else {
			nextButton.GetComponent<ButtonScript>().disabled = false;
		}
		
		// ButtonEvent runs just before this in Update, so buttonId is consumed in the same frame
		// it is set.
		if(buttonId == 1){ //prev
			buttonId = -1;
			if(level > 1) { level -= 1; }
		}
		else if(buttonId == 2){ //next
			buttonId = -1;
			if(level < 3) { level += 1; }
		}
	}
	
	private void ButtonEvent() {	
		if (ButtonManager.eventId == 1) { //prev
			ButtonManager.ClearEvent();
			buttonId = 1;
		}
		else if(ButtonManager.eventId == 2) { //next
			ButtonManager.ClearEvent();
			buttonId = 2;
		}
		else if(ButtonManager.eventId == 3) { //Main Menu
			ButtonManager.ClearEvent();
            Application.LoadLevel("MainMenu");
		}
		else if(ButtonManager.eventId == 4) { //Reset Highscores
			ButtonManager.ClearEvent();
			// Only the scores go; level unlocks and trophy totals stay. Without a row 0 score,
			// each level is seeded again, so the next frame's reads show "NONE" and 0.
			for(int a = 0; a < gameLevel.Length; a++) {
				PlayerPrefs.DeleteKey("HIGHSCORE" + gameLevel[a] + 0);
			}
			InitiateHighScore();
		}
	}
	
	/// <summary>
	/// Seeds all five rows of a level with player 0, score 0 and name NONE, but only when that
	/// level's row 0 score key is absent, so existing tables are left alone.
	/// </summary>
	private void InitiateHighScore() {
		for(int a = 0; a < gameLevel.Length; a++) {
			if(!PlayerPrefs.HasKey("HIGHSCORE" + gameLevel[a] + 0)) {
				for(var j = 0; j < 5; j++) {
					PlayerPrefs.SetInt("PLAYER" + gameLevel[a] + j , 0);
					PlayerPrefs.SetInt("HIGHSCORE" + gameLevel[a] + j, 0);
					PlayerPrefs.SetString("NAME"+ gameLevel[a] + j ,"NONE");
				}
			}
		}
	}
}
