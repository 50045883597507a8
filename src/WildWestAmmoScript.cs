/*
 * An ammo display that reads bulletCounter from the PlayerWildWestScript on this object or a
 * parent. Each frame it plays the state named for six minus the counter, e.g. counter 2 plays "4".
 * Counter values outside 0 to 6 leave the current state playing.
 */
using UnityEngine;

public class WildWestAmmoScript : MonoBehaviour {

	
	public PlayerWildWestScript playerWildWestScript;
	public Animator anim;
	
	void Start () {
		playerWildWestScript = gameObject.GetComponentInParent<PlayerWildWestScript>();
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		if (playerWildWestScript.bulletCounter == 0) {
			anim.Play ("6");
		} else if (playerWildWestScript.bulletCounter == 1) {
			anim.Play ("5");
		} else if (playerWildWestScript.bulletCounter == 2) {
			anim.Play ("4");
		} else if (playerWildWestScript.bulletCounter == 3) {
			anim.Play ("3");
		} else if (playerWildWestScript.bulletCounter == 4) {
			anim.Play ("2");
		} else if (playerWildWestScript.bulletCounter == 5) {
			anim.Play ("1");
		} else if (playerWildWestScript.bulletCounter == 6) {
			anim.Play ("0");
		}
	}
}
