/*
 * Shuriken that hurts an enemy by dmg, then explodes and is destroyed; ground or blocks also
 * explode and destroy it.
 */
using UnityEngine;

public class NinjaShuriken : BulletClass {

	// Detect the Trigger
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			OnExplode();
			Destroy (gameObject);
		} else if (col.gameObject.tag == "Ground" || col.gameObject.tag == "Block") {
			OnExplode();
			Destroy (gameObject);
		}
	}
}
