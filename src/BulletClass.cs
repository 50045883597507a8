/*
 * Base class for player projectiles. Start parents the object under
 * PlayerControllerScript.bulletList, calls the start-sound hook and then Initialize. Update
 * advances a lifespan timer, and the default trigger makes ground, blocks and enemies (after
 * taking dmg) cause an explosion and destroy the projectile. Subclasses override Initialize,
 * OnExplode, the trigger and the sound hooks.
 */
using UnityEngine;

public class BulletClass : MonoBehaviour {

	// Public Var
	public GameObject explosion;
	public PlayerControllerScript playerControllerScript;
	public Vector2 speed;
	public int dmg = 1;
	public float lifeSpanOfProjectile = 5f;
	public bool killPlayer = false;

	// Private Var
	float lifeSpanTimer;

	/***************
	 * Virtual Function
	 **************/

	//virtual Start
	public virtual void Start () {
		// bulletList is reached through the type, so every bullet shares one parent object.
		transform.parent = PlayerControllerScript.bulletList.transform;
		PlayStartSoundSFX();
		Initialize();

	}

	// virtual Update
	public virtual void Update () {
		CalDestroyTimer();
	
	}

	public virtual void Initialize () {

	}

	// Calculate Timer
	public void CalDestroyTimer () {
		
		// The timer counts game time, e.g. at timeScale 0.5 a 5-second lifespan lasts 10 real
		// seconds; reaching it resets the timer and destroys the bullet.
		lifeSpanTimer += Time.deltaTime * GameManager.timeScale;
		if (lifeSpanTimer > lifeSpanOfProjectile) {
			lifeSpanTimer = 0;
			Destroy(gameObject);
		}
	}

	// Instantiate explosion on trigger
	public virtual void OnExplode () {
		Instantiate(explosion, transform.position, Quaternion.identity);
	}

	//trigger
	public virtual void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Ground" || col.gameObject.tag == "Block") {
			OnExplode();
			Destroy (gameObject);
		} else
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			OnExplode();
			Destroy (gameObject);
		}
	}

	// Virtual methods for sound effects
	public virtual void PlayDestroySoundSFX () {
		
	}

	public virtual void PlayStartSoundSFX () {
		
	}
}
