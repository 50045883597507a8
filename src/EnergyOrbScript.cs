/*
 * A pickup that plays its dying animation 1.5 seconds before it is destroyed. If a
 * PlayerClass-tagged collider touches it first, it plays a sound, adds an orb through that
 * player's GameManager and destroys itself.
 */
using UnityEngine;

public class EnergyOrbScript : MonoBehaviour {
	private GameManager gameManager;
	private Animator anim;
	public float energyOrbDuration = 3.0f;

	void Start() {
		anim = GetComponent<Animator>();
		// With the default 3 seconds the dying animation starts at 1.5 seconds.
		Invoke ("EnergyOrbDie", energyOrbDuration-1.5f);		
		Destroy(gameObject, energyOrbDuration);
	}
	
	private void EnergyOrbDie() {
		anim.Play ("Dying");
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "PlayerClass") {
			SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_PICKUP01);
			col.gameObject.GetComponent<PlayerClassScript>().playerControllerScript.gameManager.AddEnergyOrb();
			Destroy(gameObject);
		}
	}
}
