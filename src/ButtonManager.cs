/*
 * Tracks which button the mouse is over and turns a press and release on an enabled button into a
 * one-shot eventId. The static fields it shares are read by ButtonScript for its visuals, and the
 * menu scripts poll them and clear them through ClearEvent. A 3D raycast from the main camera
 * picks the collider each frame, and that collider needs the Button tag and a ButtonScript.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {
	public static int focusId = -1;
	public static int eventId = -1;
	public static bool mouseDown;
	public static bool mouseUp;
	private Ray ray;
	private RaycastHit hit;

	private void Start () {
		eventId = -1;
		focusId = -1;
		mouseDown = false;
		mouseUp = false;
	}
	
	private void Update () {
		CheckFocus();
		Debug.Log("Focus ID : " + focusId);
	}
	
	private void CheckFocus() {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit)) {
			if(hit.collider.tag == "Button") {
				if(!hit.collider.GetComponent<ButtonScript>().disabled) {
					if(Input.GetMouseButtonDown(0) && !mouseDown) {
						mouseDown = true;
					}
					if (Input.GetMouseButtonUp(0) && mouseDown) {
						mouseDown = false;
						mouseUp = true;
						// Focus is frozen while the mouse is held, so the event goes to the button
						// where the press began, and it stays set until a scene script calls
						// ClearEvent.
						eventId = focusId;
						focusId = -1;
					}
					// Focus moves only when no press or unconsumed release is pending; after a
					// release it stays -1 until ClearEvent resets mouseUp or the ray leaves the
					// buttons.
					if(!mouseDown && !mouseUp) {
						focusId = hit.collider.GetComponent<ButtonScript>().id;
					}
				}
				else {
					mouseDown = false;
					mouseUp = false;
					focusId = -1;
				}
			}
			else {
				mouseUp = false;
				mouseDown = false;
			}
		}
		else {
			mouseUp = false;
			mouseDown = false;
			focusId = -1;
		}
	}
	
	public static void ClearEvent() {
		eventId = -1;
		mouseUp = false;
		mouseDown = false;
	}
}
