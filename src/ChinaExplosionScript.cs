/*
 * An explosion area that hurts each enemy entering it by dmg and, unlike the base class, does not
 * explode again or destroy itself on contact.
 */
using UnityEngine;

public class ChinaExplosionScript : BulletClass {
	
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
		}
	}
}
