/*
 * Runs a timed two-phase splash: each frame plays the overlay's show or hide animation according
 * to the static opening flag, flips that flag after three seconds, then loads the next scene in
 * build order after three more seconds.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	public Animator overlayAnim;
	public static bool opening;

	private float splashTimer = 0.0f;
	private float splashTime = 3.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		PlaySplashScreen ();
	}

	void PlaySplashScreen() {
		if (!opening) {
			overlayAnim.Play("Show");
		}
		else {
			overlayAnim.Play ("Hide");
		}
		CalSplashTime ();
	}

	void CalSplashTime() {
		splashTimer += Time.deltaTime;

		// The timer resets on each phase change, so the hide phase gets its own full three
		// seconds.
		if (splashTimer > splashTime && !opening) {
			opening = true;
			splashTimer = 0.0f;
		}
		else if (splashTimer > splashTime && opening){
			Application.LoadLevel(Application.loadedLevel + 1);
			splashTimer = 0.0f;
		}
	}
}
