using UnityEngine;

/// <summary>
/// Skill area that hurts enemies by specialDmg and removes projectiles it touches.
/// </summary>
public class NinjaSpecialSkill : MonoBehaviour {

	public int specialDmg = 24;

	public void start () {

	}

	// Damage enemies and destroy projectiles inside the skill area
	public virtual void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(specialDmg);
		}

		if (col.gameObject.tag == "Projectile") {
			Destroy (col.gameObject);
		}
	}
}
