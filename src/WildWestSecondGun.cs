/*
 * A second gun that finds the PlayerControllerScript two transforms up and plays die on every
 * frame while the player is not alive.
 */
using UnityEngine;

public class WildWestSecondGun : MonoBehaviour {

	public PlayerControllerScript playerControllerScript;
	public Animator anim;
	
	void Start () {
		anim = GetComponent<Animator>();
		// This needs at least two parent levels above the gun.
		playerControllerScript = transform.parent.parent.GetComponent<PlayerControllerScript>();
	}
	
	void Update () {
		if (playerControllerScript.isAlive == false) {
			Debug.Log ("Second Gun Dies");
			anim.Play ("die");
		}
	}
}
