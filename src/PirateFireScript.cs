/*
 * A fire patch that ignores entry and instead calls HurtByFire(dmg) on an enemy on every physics
 * step while they overlap.
 */
using UnityEngine;

public class PirateFireScript : BulletClass {
	public float burnElapsedTime;

	public override void OnTriggerEnter2D(Collider2D col) {
	}
	
	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().HurtByFire (dmg);
		}
	}			
}
