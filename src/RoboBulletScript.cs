using UnityEngine;

/// <summary>
/// A turret bullet that hurts an enemy and is destroyed, or is destroyed by ground; it spawns no
/// explosion.
/// </summary>
public class RoboBulletScript : BulletClass {
	
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
			Destroy (gameObject);
		} else if (col.gameObject.tag == "Ground") {
			Destroy (gameObject);
		}
	}
}
