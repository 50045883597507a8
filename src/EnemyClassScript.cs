using UnityEngine;

/// <summary>
/// Base of every enemy: walks with CustomPhysics, takes hurt and fire damage, dies into an energy
/// orb, and goes back to the enemy pool when it falls into a "Death" trigger.
/// </summary>
public class EnemyClassScript : MonoBehaviour {

	#region Variables
	public GameManager gameManager;
	public bool moveRight = true;
	public bool facingRight = true;
	public CustomPhysics enemyPhysics;
	public Animator anim;

	//movement
	public float speed = 3;
	public float acceleration = 30;
	public float gravity = 20;
	public float jumpHeight = 10;
	[HideInInspector]
	public float targetSpeed;
	[HideInInspector]
	public float currentSpeed;
	[HideInInspector]
	public Vector2 amountToMove;
	[HideInInspector]
	public bool moveDown;

	//status
	public int enemyHealth = 3;
	[HideInInspector]
	public bool isAlive = true;
	[HideInInspector]
	public bool isHurt;
	[HideInInspector]
	public bool isBurning;
	public bool killPlayer = true;
	public Color normalColor = Color.white;
	private SpriteRenderer spriteRenderer;

	//hurt and burn timers
	private float hurtTime = 0.2f;
	private float hurtTimer;
	private float burnTime = 0.5f;
	private float burnTimer;

	//dropped when the enemy dies, and the time its body stays for the die animation
	public GameObject energyOrb;
	public float dieTime = 1f;
	#endregion

	#region Enemy Functions
	void Start () {
		enemyPhysics = GetComponent<CustomPhysics>();
		anim = GetComponent<Animator>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		// Draw the enemy facing the way it was spawned; Flip() keeps the two in step after this.
		Vector3 scale = transform.localScale;
		scale.x = facingRight ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
		transform.localScale = scale;
		InitializeEnemy();
	}

	public virtual void InitializeEnemy() {

	}

	// Update is called once per frame
	public virtual void Update () {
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

	public virtual void Move() {

	}

	public virtual void Hurt (int dmg) {
		enemyHealth -= dmg;
		if (!isHurt) {
			isHurt = true;
		}
	}

	// Fire hurts again only once the last burn has passed, so standing in fire burns once per
	// burnTime.
	public void HurtByFire (int dmg) {
		if (!isBurning) {
			isBurning = true;
			Hurt(dmg);
		}
	}

	// Runs every frame, but the kill, the orb and the removal happen once.
	public void CheckHealth() {
		if (enemyHealth <= 0 && isAlive) {
			isAlive = false;
			killPlayer = false;
			gameManager.playerTotalKills += 1;
			SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_DIENEMY01);
			GameObject orb = Instantiate(energyOrb, transform.position, Quaternion.identity) as GameObject;
			orb.transform.parent = gameManager.allEnergyOrbList.transform;
			Destroy(gameObject, dieTime);
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D col) {
		// A bot touching a death zone is counted back to the pool before it is destroyed.
		if (col.gameObject.tag == "Death") {
			gameManager.AddEnemyPool();
			Destroy(this.gameObject);
		}
	}
	#endregion

	#region Enemy Animation
	public virtual void UpdateAnimation() {
		if (isAlive) {
			if (!enemyPhysics.grounded) {
				anim.Play("NotGrounded");
			} else {
				anim.Play("Walking");
			}
		} else {
			anim.Play("Die");
		}
	}
	#endregion

	#region Helper Functions
	// The sprite shows red until hurtTime has passed.
	public void CalHurtTime() {
		spriteRenderer.color = Color.red;
		hurtTimer += Time.deltaTime;
		if (hurtTimer > hurtTime) {
			hurtTimer = 0;
			isHurt = false;
			spriteRenderer.color = normalColor;
		}
	}

	public void CalBurnTime() {
		burnTimer += Time.deltaTime;
		if (burnTimer > burnTime) {
			burnTimer = 0;
			isBurning = false;
		}
	}

	public void Flip() {
		moveRight = !moveRight;
		facingRight = !facingRight;
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
	}

	// Moves n toward target at a per scaled second, without overshooting.
	public float IncrementTowards(float n, float target, float a) {
		if (n == target) {
			return n;
		} else {
			float dir = Mathf.Sign(target - n);
			n += a * (Time.deltaTime * GameManager.timeScale) * dir;
			return (dir == Mathf.Sign(target - n)) ? n : target;
		}
	}
	#endregion
}
