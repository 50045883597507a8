/*
 * A bomb that explodes after explosionTime, spawning an explosion that carries dmg and eleven fire
 * objects thrown in a fan. It then hides its renderer and is removed one second later. The
 * inherited trigger still explodes and destroys it at once on ground, blocks or enemies.
 */
using UnityEngine;

public class PirateBombScript : BulletClass {
	public Vector2 force;
	public GameObject fire;
	public int fireDmg;
	public float fireTime;
	

	float explosionTimer;

	bool hasExploded = false;
	public float explosionTime = 1f;
	
	// Update is called once per frame
	public override void Update () {
		// This timer uses real time, not GameManager.timeScale.
		explosionTimer += Time.deltaTime;
		
		if (hasExploded == false && explosionTimer > explosionTime) {
			OnExplode ();
			hasExploded = true;
			gameObject.renderer.enabled = false;
			// The object stays one more second while hidden, and hasExploded prevents a repeat in
			// that time.
			Destroy (gameObject, 1);
		}
	}

	public override void OnExplode () {
		SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_EXPLOSION01);
		Rigidbody2D rb = ((GameObject)Instantiate(explosion, transform.position, Quaternion.identity)).rigidbody2D;
		rb.gameObject.GetComponent<PirateExplosionScript>().dmg = dmg;

		// i runs from -5 to 5, so there are 11 fires in a symmetric fan: i = 0 gets only force.y,
		// and i = 5 gets five times force.x to the right.
		for (int i = -5; i < 6; i++) {
			Rigidbody2D rbs = ((GameObject)Instantiate(fire, new Vector2(transform.position.x, transform.position.y + 0.5f), Quaternion.identity)).rigidbody2D;
			rbs.GetComponent<PirateFireScript>().dmg = fireDmg;
			rbs.GetComponent<PirateFireScript>().lifeSpanOfProjectile = fireTime;
			rbs.AddForce(new Vector2(force.x * i, force.y));
		}
	}
}
