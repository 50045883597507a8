/*
 * A grenade that explodes after explosionTime of game time. The inherited trigger can also set it
 * off earlier on ground, blocks or enemies. Either way, OnExplode plays a sound and spawns an
 * explosion that carries dmg.
 */
using UnityEngine;

public class GrenadeBombScript : BulletClass {
	public Vector2 force;

	float explosionTimer;
	bool hasExploded = false;
	Vector2 lastPos;
	Vector2 velocity;
	public float explosionTime = 1f;

	// Update is called once per frame
	public override void Update () {
		explosionTimer += Time.deltaTime * GameManager.timeScale;

		if (hasExploded == false && explosionTimer > explosionTime) {
			OnExplode ();
			// hasExploded stops a second explosion in the frames before the destroy takes effect.
			hasExploded = true;
			Destroy (gameObject);
		}
	}

	public override void OnExplode () {
		SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_EXPLOSION01);
		Rigidbody2D rb = ((GameObject)Instantiate(explosion, transform.position, Quaternion.identity)).rigidbody2D;
		rb.gameObject.GetComponent<GrenadeExplosionScript>().dmg = dmg;
	}
}
