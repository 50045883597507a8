/*
 * A turret that lives lifeSpanOfTurrent real seconds and faces the way facingRight sets. Every
 * shootTime of game time it plays Attack and fires a bullet from bulletSpawnPoint. Each bullet
 * gets the turret's dmg and lifespan and moves only sideways.
 */
using UnityEngine;

public class RoboTurrent : MonoBehaviour {

	//Private variables
	private float shootTimer;

	//Public variables
	public int dmg;
	public GameObject bullet;
	public float turrenBulletSpeed;
	public float shootTime = 1f;
	public float lifeSpanOfProjectile = 1f;
	public float lifeSpanOfTurrent = 5f;
	public Transform bulletSpawnPoint;
	public Animator anim;
	public bool facingRight = true;

	void Start () {
		anim = GetComponent<Animator>();
		// Real seconds, while the shot timer below counts game time.
		Destroy (gameObject, lifeSpanOfTurrent);

		// Flip image according to robo's facing direction
		if (!facingRight) {
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
		}
	}
	
	// Update is called once per frame
	void Update () {
		shootTimer += Time.deltaTime * GameManager.timeScale;
		// Resetting to 0 drops any overshoot, e.g. a timer at 1.02 fires and then starts again
		// from 0.
		if (shootTimer > shootTime) {
			anim.Play ("Attack");
			Debug.Log (" Turrent Attacking ");
			Attack ();
			shootTimer = 0;
		}
	}

	public void Idle() {
		anim.Play ("Idle");
	}

	public void Attack () {
		// Play Sound
		SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_SHOOT01);

		// The bullet prefab must carry RoboBulletScript for the damage and lifespan to be passed
		// on.
		Rigidbody2D rb = ((GameObject)Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity)).rigidbody2D;
		rb.gameObject.GetComponent<RoboBulletScript>().dmg = dmg;
		rb.gameObject.GetComponent<RoboBulletScript>().lifeSpanOfProjectile = lifeSpanOfProjectile;
		if (facingRight) {
			// Speed is scaled by timeScale, e.g. halved at 0.5; bullets fired to the left are also
			// mirrored.
			rb.velocity = new Vector2(turrenBulletSpeed, 0) * GameManager.timeScale;
		} else {
			rb.velocity = new Vector2(-turrenBulletSpeed, 0) * GameManager.timeScale;
			rb.transform.localScale *= -1;
		}
	}
}
