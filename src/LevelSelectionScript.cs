/*
 * Level-select menu that maps ButtonManager event ids 1 to 5 to the tutorial, easy, normal and
 * hard scenes and back to the main menu. At start it enables the buttons unlocked so far. Progress
 * is the PlayerPrefs value UnlockedLevel, created as 0 when missing, so a fresh save enables only
 * the first button.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	public Animator anim;
	public GUISkin customGUI;
	public GameObject[] buttons;

	// Use this for initialization
	void Start () {
		SoundManagerScript.instance.PlayBGM(AudioClipID.BGM);
		CheckButton();
	}
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
	}
	
	private void ButtonEvent() {	
		if (ButtonManager.eventId == 1) { //Tutorial Start
			ButtonManager.ClearEvent();
			Application.LoadLevel("LevelTutorial");
		}
		else if (ButtonManager.eventId == 2) { //Easy Start
			ButtonManager.ClearEvent();
			Application.LoadLevel("LevelEasy");
		}
		else if(ButtonManager.eventId == 3) { //Normal Start
			ButtonManager.ClearEvent();
            Application.LoadLevel("LevelNormal");
		}
		else if(ButtonManager.eventId == 4) { //Hard Start
			ButtonManager.ClearEvent();
            Application.LoadLevel("LevelHard");
		}
		else if(ButtonManager.eventId == 5) { //Back
			ButtonManager.ClearEvent();
			Application.LoadLevel("MainMenu");
		}
	}

	private void CheckButton() {
		if(PlayerPrefs.HasKey("UnlockedLevel")) {
			// The bound is inclusive: UnlockedLevel n enables buttons 0 through n, so n must stay
			// below buttons.Length; e.g. 2 enables three buttons, and higher buttons keep the
			// disabled state the scene gives them.
			for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++) {
				buttons[i].GetComponent<ButtonScript>().disabled = false;
			}
		}
		else {
			PlayerPrefs.SetInt("UnlockedLevel", 0);
			for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++) {
				buttons[i].GetComponent<ButtonScript>().disabled = false;
			}
		}
	}

	void OnGUI () {
	}
}
