/*
 * A rocket that keeps its launch velocity for hasChangedSpeedTime of game time, then sets its
 * speed once to newBulletSpeed in its current horizontal direction. On an enemy or ground it
 * spawns an explosion that carries its dmg, plays an explosion sound and destroys itself. Update
 * does not call base.Update, so the base lifespan timer is not used.
 */
using UnityEngine;

public class ChinaBazookaScript : BulletClass {
	public int newBulletSpeed = 20;
	public float hasChangedSpeedTime = 0.3f;
	bool hasChangedSpeed;
	float hasChangedSpeedTimer;

	public override void Update ()
	{
		if (hasChangedSpeed == false) {
			CalChangeSpeed ();
		}

	}


	//Calculate timer
	private void CalChangeSpeed () {
		// The speed changes on the first frame after the timer reaches 0.3, e.g. about the
		// nineteenth frame at 60 fps.
		if (hasChangedSpeedTime > hasChangedSpeedTimer) {
			hasChangedSpeedTimer += Time.deltaTime * GameManager.timeScale;
		} else {
			Vector2 velocity = gameObject.rigidbody2D.velocity;
			// Only the sign of x is kept; a zero x velocity is left as it is, but the change is
			// still marked done.
			if (velocity.x > 0) {
				gameObject.rigidbody2D.velocity = new Vector2(newBulletSpeed, 0)
					* GameManager.timeScale;
			} else if (gameObject.rigidbody2D.velocity.x < 0) {
				gameObject.rigidbody2D.velocity = new Vector2(-newBulletSpeed, 0)
					* GameManager.timeScale;
			}
			
			hasChangedSpeed = true;
			Debug.Log("SpeedHasChanged");
		}
	}

	public override void OnExplode () {
		// The explosion prefab needs a ChinaExplosionScript, which takes over the rocket's damage.
		Rigidbody2D rb = ((GameObject)Instantiate(explosion, transform.position, Quaternion.identity)).rigidbody2D;
		rb.gameObject.GetComponent<ChinaExplosionScript>().dmg = dmg;
		SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_EXPLOSION01);

	}


	// Detect the Trigger
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			OnExplode();
			Destroy (gameObject);
		} else if (col.gameObject.tag == "Ground") {
			OnExplode();
			Destroy (gameObject);
		}
	}




}
