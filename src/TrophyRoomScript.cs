/*
 * Sums the saved per-difficulty totals, works out how many of ten characters are unlocked, and
 * lays out a capsule, character and button for each. Start fills the score thresholds.
 * CheckSavedData then computes the total and calls CheckUnlockPlayer, which sets playerCapped and
 * builds the grid through InitializePlaceHolder. Clicking an unlocked character, button id 0 to 9,
 * shows its info sprite in the instantiated info panel and disables every button through
 * CheckButton. The panel's BobInfoPanel gets a reference back to this script, and button id 20
 * returns to the main menu.
 */
using UnityEngine;

public class TrophyRoomScript : MonoBehaviour {
	public Animator anim;
	public GUISkin customGUI;

	public GameObject playerInfoPanel;
	public GameObject backButton;
	public GameObject playerButton;
	public GameObject playerCapsule;
	public GameObject playerHolder;
	public Sprite[] playerInfoSprite;
	public RuntimeAnimatorController[] player;
	public bool buttonDisabled;
	public bool showInfo;
	public Transform allList;

	private GameObject playerInfoInstance;
	private GameObject[] buttonInstance;
	private GameObject[] playerInstance;
	private GameObject[] capsuleInstance;
	private Animator[] playerInstanceAnim;
	private Animator[] capsuleInstanceAnim;

	private int totalGameScore;
	private int playerCapped;
	private int[] scoreToUnlockList;

	private SpriteRenderer playerInfoSpriteRenderer;
	public Animator playerInfoAnimator;
	// Use this for initialization
	void Start () {
		// Ascending thresholds: a total below entry k gives playerCapped k+1, and a total of at
		// least entry 6 gives 8.
		scoreToUnlockList = new int[8];
		scoreToUnlockList[0] = 5;
		scoreToUnlockList[1] = 15;
		scoreToUnlockList[2] = 25;
		scoreToUnlockList[3] = 35;
		scoreToUnlockList[4] = 60;
		scoreToUnlockList[5] = 85;
		scoreToUnlockList[6] = 110;
		scoreToUnlockList[7] = 50;
		SoundManagerScript.instance.PlayBGM(AudioClipID.BGM);
		CheckSavedData();
	}
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
	}
	
	void InitializePlaceHolder() {
		float offY = 0;
		float offX = 0;
		Vector2 startPos = new Vector2(-4f, 0.1f);
		
		// Initialize Instantiated Object Container
		buttonInstance = new GameObject[10];
		playerInstance = new GameObject[10];
		capsuleInstance = new GameObject[10];
		capsuleInstanceAnim = new Animator[10];
		playerInstanceAnim = new Animator[10];
			
		playerInfoInstance = Instantiate(playerInfoPanel, Vector2.zero, Quaternion.identity) as GameObject;
		playerInfoInstance.transform.FindChild("BobInfoPanel").GetComponent<BobInfoPanel>().trophyRoomScript = GetComponent<TrophyRoomScript>();
		playerInfoSpriteRenderer = playerInfoInstance.transform.FindChild("BobInfoPanel").GetComponent<SpriteRenderer>();
		playerInfoAnimator = playerInfoInstance.GetComponent<Animator>();

		// Ten slots in two rows of five, 2 units apart from x = -4. Slots 5 to 9 shift back 10 in
		// x and down 3.3 in y, so slot 5 lands at x = -4 under slot 0.
		for(var i = 0; i < 10; i++) {
			if(i >= 5 && i < 10) {
				offY = -3.3f;
				offX = -10f;
			}
			else {
				offY = 0;
				offX = 0;
			}

			capsuleInstance[i] = Instantiate(playerCapsule,new Vector2(startPos.x + 2f * i + offX, startPos.y + offY),Quaternion.identity) as GameObject;
			playerInstance[i] = Instantiate(playerHolder,new Vector2(startPos.x + 2f * i + offX, startPos.y + offY + 0.8f),Quaternion.identity) as GameObject;
			playerInstanceAnim[i] = playerInstance[i].GetComponent<Animator>();
			// Both player and playerInfoSprite need at least ten entries, one per slot.
			playerInstanceAnim[i].runtimeAnimatorController = player[i];
			capsuleInstanceAnim[i] = capsuleInstance[i].GetComponent<Animator>();
			buttonInstance[i] = Instantiate(playerButton,new Vector2(startPos.x + 2.0f * i + offX, startPos.y + offY),Quaternion.identity) as GameObject;
			// The slot index becomes the button id, which ButtonEvent uses as the character index
			// 0 to 9.
			buttonInstance[i].GetComponent<ButtonScript>().id = i;
			buttonInstance[i].transform.parent = allList;

			// Slots 0 through playerCapped stay visible and play Unlocked; e.g. playerCapped 3
			// shows four characters, and higher slots keep only their locked capsule.
			if(playerCapped < i) {
				playerInstance[i].SetActive(false);
				buttonInstance[i].SetActive(false);
			}
			else {
				capsuleInstanceAnim[i].Play("Unlocked");
			}
			playerInstance[i].transform.parent = allList;
			capsuleInstance[i].transform.parent = allList;
		}
	}
	
	void CheckSavedData() {
		// GetInt returns 0 for absent keys, so difficulties never played add nothing to the sum.
		if(PlayerPrefs.HasKey("TOTALSCORESEASY") || PlayerPrefs.HasKey("TOTALSCORESNORMAL") || PlayerPrefs.HasKey("TOTALSCORESHARD")) {
			totalGameScore = PlayerPrefs.GetInt("TOTALSCORESEASY") + PlayerPrefs.GetInt("TOTALSCORESNORMAL") + PlayerPrefs.GetInt("TOTALSCORESHARD");
		}
		else {
			totalGameScore = 0;
		}
		CheckUnlockPlayer();
	}
	
	public void CheckUnlockPlayer() {
		int easy = PlayerPrefs.GetInt("TOTALSCORESEASY");
		int normal = PlayerPrefs.GetInt("TOTALSCORESNORMAL");
		int hard = PlayerPrefs.GetInt("TOTALSCORESHARD");
		
		// Reaching 50 in every difficulty unlocks all ten slots whatever the summed total.
		if(easy >= 50 && normal >= 50 && hard >= 50) { // Unlock All (Special Reward)
			playerCapped = 9;
		}
		// -----------------------------------------
		else if(totalGameScore < scoreToUnlockList[0]) { //0
			// Example: totals 10, 0 and 0 sum to 10, which is not below 5 but is below 15, so
			// playerCapped is 2 and slots 0 to 2 unlock.
			playerCapped = 1;
		}
		else if(totalGameScore < scoreToUnlockList[1]) { //1
			playerCapped = 2;
		}
		else if(totalGameScore < scoreToUnlockList[2]) { //2
			playerCapped = 3;
		}
		else if(totalGameScore < scoreToUnlockList[3]) { //3
			playerCapped = 4;
		}
		else if(totalGameScore < scoreToUnlockList[4]) { //4
			playerCapped = 5;
		}
		else if(totalGameScore < scoreToUnlockList[5]) { //5
			playerCapped = 6;
		}
		else if(totalGameScore < scoreToUnlockList[6]) { //6
			playerCapped = 7;
		}
		else if(totalGameScore >= scoreToUnlockList[6]) { //7
			playerCapped = 8;
		}
		// The grid is built here so it uses the playerCapped just chosen.
		InitializePlaceHolder();
	}
	
	void ButtonEvent() {	
		if (ButtonManager.eventId >= 0 && ButtonManager.eventId <= 9) { //PlayerChar
			// The sprite is read before ClearEvent resets eventId to -1.
			playerInfoSpriteRenderer.sprite = playerInfoSprite[ButtonManager.eventId];
			ButtonManager.ClearEvent();
			// Re-enabling takes setting buttonDisabled to false and calling CheckButton again;
			// both are public.
			buttonDisabled = true;
			showInfo = true;
			CheckButton();
			playerInfoAnimator.Play("ShowUI");
		}
		else if(ButtonManager.eventId == 20) { //MainMenu (BackButton)
			ButtonManager.ClearEvent();
			Application.LoadLevel("MainMenu");
		}
	}	
	public void CheckButton() {
		if(buttonDisabled) {
			// Covers all ten slot buttons, hidden ones included, plus the back button.
			for (int i = 0; i < buttonInstance.Length; i++) {
				buttonInstance[i].GetComponent<ButtonScript>().disabled = true;
			}
			backButton.GetComponent<ButtonScript>().disabled = true;
		}
		else {
			for (int i = 0; i < buttonInstance.Length; i++) {
				buttonInstance[i].GetComponent<ButtonScript>().disabled = false;
			}
			backButton.GetComponent<ButtonScript>().disabled = false;
		}
	}			
}
