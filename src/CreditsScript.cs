using UnityEngine;

public class CreditsScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SoundManagerScript.instance.PlayBGM(AudioClipID.BGM);
	}
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
	}
	
	private void ButtonEvent() {
		// Button id 3 is Back here; ids are per scene.
		if(ButtonManager.eventId == 3) { //Back
			ButtonManager.ClearEvent();
           	Application.LoadLevel("MainMenu");
		}
	}
}
