using UnityEngine;

/// <summary>
/// Base for every hero: shared animation choice, normal attack cooldown, special attack timer and
/// death handling.
/// </summary>
public class PlayerClassScript : MonoBehaviour
{
    //special class variables
    public int normalAttDmg = 1;
    public float bulletspeed = 20f;// variable for launching new projectile

    //to check if this class can use normal Att
    [HideInInspector]
    public bool enableNormalAtt = true;
    public float normalAttCoolDownTime = 0.5f;

    //time for special att for debug purpose
    public float specialAttDurationTime = 5;

    //The class that controls all player controls.
    public PlayerControllerScript playerControllerScript;

    //Get the sprite renderer for changing color
    public SpriteRenderer playerRenderer;

    //variables for launching new projectile
    public GameObject bullet;
    public Transform bulletSpawnPoint;

    //variables for push back player when attacking
    public float pushBack;

    // variable for a timer between normal attack
    [HideInInspector]
    public float normalAttCoolDownTimer;

    //variable for special Att timer
    private float specialAttDurationTimer;

    //special att sprite for ui
    public Sprite specialSkillOn;
    public Sprite specialSkillOff;

    // Use this for initialization
    void Start()
    {
        playerRenderer = GetComponent<SpriteRenderer>();

        // The hero must be a child of the object that carries the player controller.
        playerControllerScript = transform.parent.GetComponent<PlayerControllerScript>();

        // A fresh hero always starts with no special attack running.
        playerControllerScript.gameManager.specialAttInUse = false;

        normalAttCoolDownTimer = 0;

        specialAttDurationTimer = 0;

        // Runs after the shared fields are set, so subclasses may use them.
        Initialize();
    }

    // everytime a new character spawn, it will be run once.
    public virtual void Initialize()
    {

    }

    //all character update
    public virtual void Update()
    {
        // Animation runs first, then both timers, each once per frame.
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();
    }

    //update animation depending on the state of the character
    public virtual void UpdateAnimation()
    {
        // Death outranks every other state, so once dead only the die clip plays.
        if (playerControllerScript.isAlive)
        {
            //update animation if not attacking
            if (playerControllerScript.isAttacking == false)
            {
                //in air
                if (playerControllerScript.playerPhysics.grounded == false)
                {
                    playerControllerScript.anim.Play("notGrounded");
                }

                //idle
                else if (playerControllerScript.targetSpeed == 0)
                {
                    playerControllerScript.anim.Play("idle");
                }

                //moving
                else
                {
                    playerControllerScript.anim.Play("walking");
                }
            }

            //if attacking play attack animation
            else
            {
                playerControllerScript.anim.Play("attack");
            }
        }
        else
        {
            //die animation
            playerControllerScript.anim.Play("die");
        }

    }

    /// <summary>
    /// A press only fires when the cooldown has ended; holding the button does not repeat.
    /// </summary>
    public virtual void NormalAttackInput()
    {
        //check if can attack and if attack button pressed
        if (enableNormalAtt && Input.GetButtonDown("Attack"))
        {
            playerControllerScript.isAttacking = true;

            enableNormalAtt = false;

            // The flag is cleared before Attack, so the cooldown timer starts counting from this
            // frame.
            Attack();

            PlayShootSound();
        }
    }

    public virtual void PlayShootSound()
    {
        //for 1 shoot projecitle
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_SHOOT01);
    }

    public virtual void PlayDieSound()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_DIE01);
    }

    //normal attack of the character. spawn 1 projectile
    public virtual void Attack()
    {

    }

    //special attack of the character
    public virtual void SpecialAttack()
    {

    }

    //called in animator when character finish attack animation
    public virtual void EndAttack()
    {
        // Without this call from the animation, the hero stays stuck in the attack clip.
        playerControllerScript.isAttacking = false;
    }

    //called in animator when character finish die animation
    public virtual void EndDie()
    {
        // Runs at the end of the die clip, so the score check waits for the animation.
        GameManager.isAlive = false;

        playerControllerScript.gameManager.CheckHighScore();

        Destroy(this.gameObject);
    }

    //a timer for calculating normal Att cool Down
    public virtual void CalNormalAttTime()
    {
        //if not enable normal Att
        if (enableNormalAtt == false)
        {
            // Scaled by the game time scale, so a time scale of zero freezes the cooldown.
            normalAttCoolDownTimer += Time.deltaTime * GameManager.timeScale;

            //if timer hits a set time. enable normal Att
            if (normalAttCoolDownTimer > normalAttCoolDownTime)
            {
                // With a cooldown of 0.5 and 60 frames a second, fire comes back after about 31
                // frames.
                enableNormalAtt = true;
                normalAttCoolDownTimer = 0;
            }
        }
    }

    //a timer for calculating special att duration
    public virtual void CalSAttDuration()
    {
        //if special att is active
        if (playerControllerScript.gameManager.specialAttInUse)
        {
            specialAttDurationTimer += Time.deltaTime * GameManager.timeScale;

            // With a duration of 5, the special attack ends about 5 scaled seconds after it
            // starts.
            if (specialAttDurationTimer > specialAttDurationTime)
            {
                playerControllerScript.gameManager.specialAttInUse = false;
                specialAttDurationTimer = 0;
            }
        }
        else if (playerControllerScript.gameManager.specialAttInUse == false && specialAttDurationTimer >= 0)
        {
            // Clears leftover time so the next special attack gets its full duration.
            specialAttDurationTimer = 0;
        }
    }

    // checks if any collision occurs with player
    public virtual void CheckCollisionCondition(Collider2D col)
    {
        //if collide with uncontrollable enemy and its colliding trigger is set
        if ((col.gameObject.tag == "Enemy") && (col.gameObject.GetComponent<EnemyClassScript>().killPlayer))
        {
            //when not in game level teleport player back to home when touch enemy
            if (playerControllerScript.gameManager.gameLevel == GameManager.GAME_LEVEL.TUTORIAL)
            {
                // In the tutorial the hero is never killed, only sent back to the origin.
                transform.position = new Vector2(0, 0);
            }

            // when in game level kill player
            else if (playerControllerScript.isAlive)
            {
                // The alive check stops the death sound from playing twice on repeated hits.
                playerControllerScript.isAlive = false;
                PlayDieSound();
            }
        }

        //if collide with bullet and its colliding trigger is set
        if ((col.gameObject.tag == "Bullet") && (col.gameObject.GetComponent<BulletClass>().killPlayer))
        {
            //if player still alive, kill it
            if (playerControllerScript.isAlive)
            {
                playerControllerScript.isAlive = false;
                PlayDieSound();
            }
        }
    }

    //kill player if collide with enemy, bullet or death line
    public virtual void OnTriggerEnter2D(Collider2D col)
    {
        //check collision
        CheckCollisionCondition(col);

        //if player collide with death line kill it
        if (col.gameObject.tag == "Death")
        {
            //when not in game level teleport player back to home when falling to death
            if (playerControllerScript.gameManager.gameLevel == GameManager.GAME_LEVEL.TUTORIAL)
            {
                // Falling off in the tutorial also sends the hero home instead of killing it.
                transform.position = new Vector2(0, 0);
            }

            // when in game level kill player
            else if (playerControllerScript.isAlive)
            {
                playerControllerScript.isAlive = false;
                PlayDieSound();
            }
        }
    }
}
