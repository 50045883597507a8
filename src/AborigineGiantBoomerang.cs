/*
 * A projectile that waits delayTime seconds of game-scaled time, then plays "moving" and flies
 * straight up at speedGiantBoomerang. It hurts Enemy-tagged objects only once the wait is over.
 */
using UnityEngine;

public class AborigineGiantBoomerang : BulletClass {
	float delayTimer;
	public Animator anim;
	bool delaying = true;
	public float delayTime = 1f;
	public float speedGiantBoomerang = 5f;
	
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	public override void Update () {
		if(delaying) {
			delayTimer += Time.deltaTime * GameManager.timeScale;
			if(delayTimer > delayTime) {
				delaying = false;
				anim.Play("moving");
			}
		}
		else {
			// Velocity is set again every frame, so the upward speed stays fixed.
			gameObject.rigidbody2D.velocity = new Vector2(0,speedGiantBoomerang);
		}
		CalDestroyTimer();
	}
	
	public override void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "Enemy" && !delaying) {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg);
		}
	}
}
