/*
 * A bullet that explodes and is destroyed on ground or blocks, and on an enemy after hurting it by
 * dmg.
 */
using UnityEngine;

public class WildWestBullet : BulletClass {
	
	
	
	// Detect the Trigger
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Ground" || col.gameObject.tag == "Block") {
			OnExplode();
			Destroy (gameObject);
		} else if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			OnExplode();
			Destroy (gameObject);
		}
	}
}
