using UnityEngine;

public class EnemyMegaBotScript : EnemyClassScript {

		#region Variables
	public GameObject bullet;
	public Vector2 bulletSpeed;
	public Transform bulletSpawnPoint;
	private float waitTimer;
	private float attackTimer;
	
	private float waitTime = 1;
	private bool enableAttack = true;
	private float attackTime = 3;
	private bool transformed = false;
	private bool inRange = false;
	private bool stopMoving = false;
	private bool isAttacking = false;

	public LayerMask collisionMask;
	private BoxCollider2D col;
	/// <summary>
	/// Collider size and local centre, cached once in InitializeEnemy for placing the detection
	/// ray.
	/// </summary>
	private Vector2 s;
	private Vector2 c;
	private int dir;
	private RaycastHit2D hit;
	private float detectionRange = 3;
	#region Enemy Functions
	
	public override void InitializeEnemy() {
		col = GetComponent<BoxCollider2D>();
		s = col.bounds.size;
		c = col.center;
	}
	
	// Update is called once per frame
	public override void Update () {
		if (!GameManager.gameStarted) {
			return;
		}
		
		CheckHealth();
		CheckDetection();
		if (!inRange) {
			CalWaitTimer();
		} else {
			Attack();
		}
		
		if (!enableAttack) {
			CalAttackTimer();
		}

		Move();

		if (GameManager.gameEvent == GameManager.EVENT_TYPE.EXPLOSION) {
			Hurt(enemyHealth);
		}
		
		if (isHurt) {
			CalHurtTime();
		}
		
		if (isBurning) {
			CalBurnTime();
		}

		UpdateAnimation();
	}
	#endregion

	#region Enemy Animation
	public override void UpdateAnimation() {
		if (isAlive) {
			// While stopped, TransformOn plays until transformed is set. After that, Idle or
			// Attack plays only while the player is in range; otherwise no animation is requested
			// here.
			if (!stopMoving) {
				if (!enemyPhysics.grounded) {
					anim.Play("NotGrounded");
				} else if (enemyPhysics.grounded) {
					anim.Play("Walking");
				}
			} else if (transformed) { 
				if (inRange) {
					if (isAttacking) {
						anim.Play("Attack");
					} else if (inRange) {
						anim.Play("Idle");
					}
				}
			} else {
				anim.Play("TransformOn");
			}
		} else if (!isAlive) {
			anim.Play("Die");
		}
	}
	#endregion	


	#region Enemy Functions
	//Check detection
	private void CheckDetection() {

		Vector2 position = transform.position;
		// The ray starts at the collider's leading edge in the direction of targetSpeed. For
		// example, at x 10 with width 2 moving left, it starts at 9 and looks 3 units left.
		// Mathf.Sign gives 1 for zero, so a zero speed looks right.
		float x = position.x + s.x / 2 * Mathf.Sign(targetSpeed);
		float y = position.y + c.y;
		hit = Physics2D.Raycast(new Vector2(x, y), new Vector2(Mathf.Sign(targetSpeed), 0), detectionRange, collisionMask);
		// A hit on anything other than the player leaves inRange unchanged; only a miss clears it.
		if (hit.collider != null) {
			if (hit.collider.tag == "PlayerClass") {
				inRange = true;
				// stopMoving stays set until ReturnNormal clears it.
				stopMoving = true;
			}
		} else {
			inRange = false;
		}
	}

	//Attack the player
	private void Attack() {

		if (transformed) {
			// Fires once per cooldown: enableAttack stays false until CalAttackTimer sets it again
			// after attackTime seconds.
			if (enableAttack) {
				SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_MEGASHOOT);
				isAttacking = true;
				enableAttack = false;
				Rigidbody2D newBullet = 
					(Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;
				if (facingRight) {
					newBullet.velocity = bulletSpeed;
				} else {
					newBullet.velocity = -bulletSpeed;
					// Facing left, the velocity is negated and the bullet's scale is negated on
					// every axis.
					newBullet.transform.localScale *= -1;
				}
			}
		}
	}

	public void ReturnNormal() {
		stopMoving = false;
		transformed = false;
	}

	public void EndTransformation() {
		transformed = true;
	}

	public void EndAttack() {
		isAttacking = false;
	}

	#endregion

	#region Timers
	//Wait timer if player is not in detection range.
	private void CalWaitTimer() {
		// Counts only after a stop. Once the player has been gone for more than 1 s, TransformOff
		// is played on the animator and the timer resets.
		if (!inRange && stopMoving) {
			waitTimer += Time.deltaTime;
			if (waitTimer > waitTime) {
				waitTimer = 0;
				anim.Play("TransformOff");
			}
		} else if (inRange) {
			waitTimer = 0;
			stopMoving = true;
		}
	}

	//Attack timer
	private void CalAttackTimer() {
		attackTimer += Time.deltaTime;
		if (attackTimer > attackTime) {
			attackTimer = 0;
			enableAttack = true;
		}
	}
	#endregion

	public override void Move() {
		
		// targetSpeed is still set below while stopped, so the detection ray keeps pointing the
		// way the enemy faces. Skipping IncrementTowards keeps currentSpeed at zero.
		if (enemyPhysics.movementStopped || stopMoving) {
			targetSpeed = 0;
			currentSpeed = 0;
		}
		
		if (moveRight) {
			targetSpeed = speed;
			
			if (enemyPhysics.hitWall && amountToMove.x > 0) {
				enemyPhysics.hitWall = false;
				Flip();
			}
		} else if (!moveRight) {
			targetSpeed = -speed;
			
			if (enemyPhysics.hitWall && amountToMove.x < 0) {
				enemyPhysics.hitWall = false;
				Flip();
			}
		}
		
		if (enemyPhysics.grounded) {
			amountToMove.y = 0;
		}

		if (!stopMoving) {
			currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);
		}

		amountToMove.x = currentSpeed;
		amountToMove.y -= gravity * Time.deltaTime;
		enemyPhysics.Move(amountToMove * Time.deltaTime);
		
	}

	#endregion
}
