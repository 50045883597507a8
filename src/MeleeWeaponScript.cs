/*
 * Base for melee hitboxes: each enemy entering the trigger is hurt by dmg, and subclasses can
 * override Start and the trigger.
 */
using UnityEngine;

public class MeleeWeaponScript : MonoBehaviour {

	public int dmg;

	public virtual void Start () {

	}

	// Detect the Trigger
	public virtual void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
		}
	}
}
