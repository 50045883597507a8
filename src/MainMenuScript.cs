/*
 * Main menu that starts the background music and routes ButtonManager event ids 1 to 5 to level
 * selection, leaderboard, trophy room, credits and quitting, clearing the event before each
 * change.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public GameObject allButtons;
	public GameObject allMenuUI;
	public Animator menuAnim;
	public Animator overlayAnim;

	void Start () {
		SoundManagerScript.instance.PlayBGM(AudioClipID.BGM);

		// The flag is cleared here so the overlay's Show animation plays only on the first menu
		// visit after the splash screen.
		if(SplashScreenScript.opening) {
			SplashScreenScript.opening = false;
			overlayAnim.Play("Show");
		}
	}
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
	}
	
	private void ButtonEvent() {	
		if (ButtonManager.eventId == 1) { //Play
			ButtonManager.ClearEvent();
			Application.LoadLevel("LevelSelection");
		}
		else if (ButtonManager.eventId == 2) { //Leaderboard
			ButtonManager.ClearEvent();
			Application.LoadLevel("Leaderboard");
		}
		else if(ButtonManager.eventId == 3) { //Trophy Room
			ButtonManager.ClearEvent();
			Application.LoadLevel("TrophyRoom");
		}
		else if(ButtonManager.eventId == 4) { //Credits
			ButtonManager.ClearEvent();
			Application.LoadLevel("Credits");
		}
		else if(ButtonManager.eventId == 5) { //Exit
			ButtonManager.ClearEvent();
			Application.Quit();
		}
	}
}
