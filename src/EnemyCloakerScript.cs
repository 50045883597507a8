using UnityEngine;

public class EnemyCloakerScript : EnemyClassScript {

	#region Variables

	private SpriteRenderer spriteRenderer;
	public bool isCloaking;
	/// <summary>
	/// Seconds since the last cloak toggle; set back to zero on each toggle.
	/// </summary>
	private float cloakTimer;
	public Color cloakingColor = new Color(1, 1, 1, 0.4f);
	/// <summary>
	/// One timer drives both phases, so this is the length of the cloaked phase and also of the
	/// visible phase.
	/// </summary>
	public float cloakDuration = 2;
	public float cloakDelay = 2;
	#endregion

	#region Enemy Functions

	public override void InitializeEnemy() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	public override void Update () {
	
		if (!GameManager.gameStarted) {
			return;
		}
		CalCloakTimer();
		CheckHealth();
		Move();

		if (GameManager.gameEvent == GameManager.EVENT_TYPE.EXPLOSION) {
			// The explosion event deals the enemy's full health as damage, so a cloaked Cloaker
			// survives it.
			Hurt(enemyHealth);
		}

		if (isHurt) {
			CalHurtTime();
		}

		if (isBurning) {
			CalBurnTime();
		}		
		
		// Tag, lethality and colour are reapplied every frame from isCloaking rather than only at
		// a toggle.
		if (isCloaking) {
			gameObject.tag = "Untagged";
			killPlayer = false;
			spriteRenderer.color = cloakingColor;
		} else {
			gameObject.tag = "Enemy";
			killPlayer = true;
			spriteRenderer.color = normalColor;
		}
				
		UpdateAnimation();
	}
	public override void Hurt (int dmg) {
		// Damage taken while cloaked is discarded, not deferred.
		if (!isCloaking) {
			enemyHealth -= dmg;
			if (!isHurt) {
				isHurt = true;
			}
		}
	}
		#endregion

	//If hurt while cloaking, does not take damage
	#region Helper Functions
	private void CalCloakTimer() {
		cloakTimer += Time.deltaTime;
		// With cloakDuration 2, a toggle happens on the first frame past 2 seconds, so each phase
		// lasts about 2 s.
		if (cloakTimer > cloakDuration) {
			cloakTimer = 0;
			isCloaking = !isCloaking;
		}
	}
	#endregion

	#region Enemy Functions

	public override void Move() {

		if (enemyPhysics.movementStopped) {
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

		currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);

		amountToMove.x = currentSpeed;
		amountToMove.y -= gravity * Time.deltaTime;
		enemyPhysics.Move(amountToMove * Time.deltaTime);
	}


	#endregion
}
