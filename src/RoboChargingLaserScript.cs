using UnityEngine;

/// <summary>
/// Laser zone that hurts each enemy on entry.
/// </summary>
public class RoboChargingLaserScript : MeleeWeaponScript {

	// Use this for initialization
	public override void Start () {
	
	}

	// Detect the Trigger
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
		}
	}

}
