/*
 * An enemy-side bullet: its killPlayer flag is on unless GameManager.pDebug is set. Ground or a
 * Projectile-tagged object makes it explode and destroys it, and it never hurts enemies.
 */
using UnityEngine;

public class MegaBotBullet : BulletClass {

	public override void Initialize () {
		killPlayer = !GameManager.pDebug;
	}

	// Detect the Trigger
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Ground") {
			OnExplode();
			Destroy (gameObject);
		}

		if (col.gameObject.tag == "Projectile") {
			OnExplode();
			Destroy (gameObject);
		}
	}
}
