/*
 * Swaps a button's sprite between neutral, hover, pressed and disabled from the static focus and
 * press flags that ButtonManager sets each frame, and plays a click once per press. The id must
 * match the value a scene script checks in ButtonManager.eventId.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	public int id;
	public bool disabled;
	public Sprite neutralState;
	public Sprite hoverState;
	public Sprite activeState;
	public Sprite disableState;
	private SpriteRenderer spriteRenderer;
	private bool mouseDowned;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = neutralState;
	}
	
	// Update is called once per frame
	void Update () {
		CheckState();
	}
	
	private void CheckState() {
		if(!disabled) {
			if(ButtonManager.focusId == id) {
				if(ButtonManager.mouseDown) {
					// The mouseDowned latch makes the click sound and pressed sprite fire once per
					// press rather than every frame the button is held.
					if(!mouseDowned) {
						mouseDowned = true;
						SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_UI_BUTTONCLICK);
						spriteRenderer.sprite = activeState;
					}
				}
				else {
					if(mouseDowned) {
						mouseDowned = false;
					}
					// Null sprites are skipped, so the previous sprite stays on screen.
					if(hoverState != null){
						spriteRenderer.sprite = hoverState;
					}
				}
			}
			else {
				mouseDowned = false;
				if(neutralState != null){
					spriteRenderer.sprite = neutralState;
				}
			}
		}
		else {
			if(disableState != null){
				spriteRenderer.sprite = disableState;
			}
		}
	}
}
