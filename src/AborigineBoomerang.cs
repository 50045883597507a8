/*
 * A projectile that flies sideways, turns back when ground lies just ahead of it, and is destroyed
 * after bounceCount turns or when its lifespan ends. Start caches the collider size and center for
 * the wall probe and schedules the timed destruction. Each frame, Update runs CheckDetection,
 * which casts two short rays from in front of the projectile and, on contact, flips speed,
 * velocity and scale. Enemies it touches take dmg, but the hit does not destroy it.
 */
using UnityEngine;

public class AborigineBoomerang : BulletClass {

	/*-------------------------
	 * Private variables
	 ------------------------*/
	private float detectionRange = 1f;
	private int bounceCount = 2;

	/*-------------------------
	 * Public variables
	 ------------------------*/
	public LayerMask collisionMask;

	
	/*-------------------------
	 * Private variables
	 ------------------------*/
	
	private BoxCollider2D col;
	private Vector2 s;
	private Vector2 c;
	private int dir;
	private RaycastHit2D hit;
	private bool hitWall;
	private int bounceCounter;



	//virtual methods
	public override void Start() {
		base.Start();
		col = GetComponent<BoxCollider2D>();
		s = col.bounds.size;
		c = col.center;
		// Destruction is scheduled here because Update below does not call base.Update, so the
		// base lifespan timer never runs; the delay is in game time, e.g. 5 / 0.5 gives 10 real
		// seconds.
		Destroy(gameObject, lifeSpanOfProjectile / GameManager.timeScale);
	}

	public override void Update() {
		CheckDetection();

		// With bounceCount at 2, the second turn ends the boomerang.
		if (bounceCounter >= bounceCount) {
			Destroy (gameObject);
		}

	}

	/// <summary>
	/// Ground and blocks are ignored here, and an enemy hit deals damage without destroying the
	/// boomerang, so it can pass through several enemies.
	/// </summary>
	public override void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "Enemy") {
			col.gameObject.GetComponent<EnemyClassScript>().Hurt(dmg); 
		}

		if (col.gameObject.tag == "PlayerClass") {
			Debug.Log("Hit Player");
		}
	}

	private void CheckDetection() {
		// Rays i = 0 and 1 start at the bottom and top edge of the collider (center y minus half
		// the height, then plus the full height), one full collider width from the position in the
		// travel direction.
		for (int i = 0; i < 2; i++) {

			Vector2 pos = transform.position;
			float x = pos.x + s.x * Mathf.Sign(speed.x);
			float y = pos.y + c.y - s.y / 2 + s.y * i;
			
			hit = Physics2D.Raycast(new Vector2(x, y), new Vector2(Mathf.Sign(speed.x), 0), detectionRange, collisionMask);
			if (hit.collider != null && hit.collider.tag == "Ground") {
				float dist = Vector2.Distance(new Vector2(x, y), hit.point);
				// A turn needs ground closer than 0.05 units while hitWall is false; any other
				// ground hit clears hitWall, so a touching hit while hitWall is still true only
				// resets it.
				if (dist < 0.05f && hitWall == false) {
					hitWall = true;
					Debug.Log("hit wall");
					// Negating speed.x also points the rays the other way on the next call;
					// velocity loses any vertical part, and scaling by -1 mirrors the sprite on
					// every axis.
					speed.x = -speed.x;
					gameObject.rigidbody2D.velocity = new Vector2(speed.x, 0) ;
					transform.localScale *= -1f;
					bounceCounter ++;
					break;
				}
				hitWall = false;
				
			}
		}


	}
}
