using UnityEngine;

public class BobInfoPanel : MonoBehaviour {
    public TrophyRoomScript trophyRoomScript;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any left click while info is shown closes the panel and then re-enables the trophy
		// buttons.
		if(Input.GetMouseButtonDown(0) && trophyRoomScript.showInfo)
        {
            trophyRoomScript.showInfo = false;
           
            trophyRoomScript.buttonDisabled = false;
            trophyRoomScript.playerInfoAnimator.Play("HideUI");
            trophyRoomScript.CheckButton(); //Re enable buttons
        }
	}
}
