using UnityEngine;

/// <summary>
/// A laser that spawns an explosion on an enemy or ground but is not destroyed by contact, so it
/// lasts until its lifespan runs out.
/// </summary>
public class RoboLaser : BulletClass {
	
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			OnExplode();
		} else if (col.gameObject.tag == "Ground") {
			OnExplode();
		} 
	}
}
