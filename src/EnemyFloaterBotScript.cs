using UnityEngine;

public class EnemyFloaterBotScript : EnemyClassScript {

	#region Variables
	public string enemyState = "Normal";
	private float chaseTime = 3;

	private Transform pitPosition;
	public bool playerInRange;
	public bool pitInRange;
	public Transform target;
	private float currentSpeedY;
	private float targetSpeedY;
	private float chaseTimer;
	/// <summary>
	/// Set when the bot touches the ceiling with the target above, and cleared when it touches the
	/// ground with the target below; it selects which pursuit branch runs.
	/// </summary>
	private bool playerIsAbove;
	#endregion

	#region Enemy Functions
	// Update is called once per frame
	public override void Update () {
		if (!GameManager.gameStarted) {
			return;
		}
		
		CheckHealth();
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
			anim.Play("Walking");
		} else if (!isAlive) {
			anim.Play("Die");
		}
	}
	#endregion

	#region Enemy Functions
	public override void Move() {

		if (enemyPhysics.movementStopped) {
			targetSpeed = 0;
			currentSpeed = 0;
		}

		if (enemyState == "Normal") {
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

		// A ceiling hit sends it down and ground contact sends it up, and vertical speed restarts
		// from zero at each turn.
		if (enemyPhysics.grounded || enemyPhysics.hitTop) {
			if (enemyPhysics.hitTop) {
				moveDown = true;
			} else {
				moveDown = false;
			}
			amountToMove.y = 0;
		}

		// Vertical speed grows by speed every second, so the bob keeps accelerating until the next
		// contact.
		if (!moveDown) {
			amountToMove.y += speed * Time.deltaTime;
		} else {
			amountToMove.y -= speed * Time.deltaTime;
		}


		currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);
		amountToMove.x = currentSpeed;
		enemyPhysics.Move(amountToMove * Time.deltaTime);
		} else if (enemyState == "Chase") 
		{
			// Pit chases also tick this timer, because a pit is only adopted while playerInRange
			// is false.
			if (!playerInRange) {
				CalChaseTimer();
			}

			if (target != null) {
				float dist = Vector3.Distance(target.position, transform.position);
				Vector2 direction = target.position - transform.position;
				float hSign = Mathf.Sign(direction.x);
				float vSign = Mathf.Sign(direction.y);
				if (dist >= 0) {
					if (enemyPhysics.hitTop && vSign > 0) {
						playerIsAbove = true;

						if (enemyPhysics.hitRight) {
							targetSpeed = -speed;
						} else if (enemyPhysics.hitLeft) {
							targetSpeed = speed;
						}
					} else if (playerIsAbove) {
						targetSpeed = (speed * hSign);
						// The +2 biases pursuit upward: with speed 3, a target below gives -3 + 2
						// = -1, while a target above gives 5.
						targetSpeedY = (speed * vSign) + 2;

						if (enemyPhysics.hitRight || enemyPhysics.hitLeft) {
							// Against a side wall with the player above, the vertical target
							// becomes a fixed climb.
							targetSpeedY = speed;

							if (enemyPhysics.hitRight) {
								targetSpeed = -speed;
							} else {
								targetSpeed = speed;
							}

						}
					}

					if (enemyPhysics.grounded && vSign < 0) {
						playerIsAbove = false;

						if (enemyPhysics.hitRight) {
							targetSpeed = -speed;
						} else if (enemyPhysics.hitLeft) {
							targetSpeed = speed;
						}

					} else if (!playerIsAbove) {
						targetSpeed = (speed * hSign);
						targetSpeedY = (speed * vSign) + 2;
						if (enemyPhysics.hitRight || enemyPhysics.hitLeft) {
							// Against a side wall with the player below, the vertical target
							// becomes a fixed descent.
							targetSpeedY = -speed;

							if (enemyPhysics.hitRight) {
								targetSpeed = speed;
							} else {
								targetSpeed = -speed;
							}
						}
					}


					// Both axes ease toward their targets and replace amountToMove outright, so no
					// gravity applies while chasing.
					currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);
					currentSpeedY = IncrementTowards(currentSpeedY, targetSpeedY, acceleration);
					amountToMove.x = currentSpeed;
					amountToMove.y = currentSpeedY;
					enemyPhysics.Move(amountToMove * Time.deltaTime);

				}

			}
		}
	}

	//Counts the chase timer if player is not in range anymore.
	private void CalChaseTimer() {
		// While already Normal the timer is held at zero instead of counting.
		if (enemyState != "Normal") {
		chaseTimer += Time.deltaTime;
		if (chaseTimer > chaseTime) {
			chaseTimer = 0;
			enemyState = "Normal";
		}
		} else {
			chaseTimer = 0;
		}
	}

	public override void OnTriggerEnter2D(Collider2D col) {
		// Calls AddEnemyPool on the game manager before destroying the object.
		if (col.gameObject.tag == "Death") {
			gameManager.AddEnemyPool();
			Destroy(this.gameObject);
		}
		// A pit is adopted only when the player is not in range, so chasing the player wins; the
		// detection trigger clears pitInRange when the player appears.
		if (!playerInRange && col.gameObject.tag == "PitArea") {
			enemyState = "Chase";
			pitInRange = true;

			//gets the pit position.
			target = col.transform.FindChild("Pit").transform;
		}
	}




	#endregion





}
