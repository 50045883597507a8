/*
 * An explosion area that hurts each enemy entering it by dmg and is not destroyed by contact.
 */
using UnityEngine;

public class TawauExplosionScript : BulletClass {
	
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
		}
	}
}
