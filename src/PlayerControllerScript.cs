/*
 * Spawns the playable character and drives its movement and attack input each frame. Start forces
 * the BOB class and calls SpawnPlayerClass, which instantiates the prefab whose list index equals
 * the class's enum value, parents it under this object and caches its class script, CustomPhysics
 * and Animator. SwapCharacter and ChangeCharacter repeat that at the old position after destroying
 * the previous instance. Update sends input to AttackInput, which hands attacks to the cached
 * class script, and to MoveInput, which turns axis and jump input into a displacement for
 * CustomPhysics.Move. The chosen class and the spawned instance sit in static fields, so other
 * scripts can read them without a reference.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour
{	
	/// <summary>
	/// Enum values double as indices into playerClassPrefabList, so the prefab order must match
	/// this order; TOTAL has no branch in SpawnPlayerClass.
	/// </summary>
	public enum PLAYER_CLASS
	{
		BOB,
	    PIRATE,
	    NINJA,
	    PAHLAWAN,
	    CHINA,
	    WILDWEST,
        COMMANDO,
        DEMO,
        ROBO,
        ABORIGINE,
        TAWAU,
		TOTAL
	};

    public GameManager gameManager;
    /// <summary>
    /// Shared parent for spawned projectiles; PlayerRoboScript parents its bullets and turrets
    /// under it.
    /// </summary>
    public static GameObject bulletList;

    /// <summary>
    /// Static, so it is shared by every instance and readable without a reference; Start resets it
    /// to BOB.
    /// </summary>
    public static PLAYER_CLASS playerClass = PLAYER_CLASS.BOB;
    public GameObject[] playerClassPrefabList;
    public static GameObject player;
    public PlayerClassScript playerScript;
    public CustomPhysics playerPhysics;
    public Animator anim;
    [HideInInspector]
    int randomClass;
    /// <summary>
    /// Lets one frame skip the movementStopped check that zeroes speed; MoveInput clears it every
    /// frame.
    /// </summary>
    public bool pushedBack;
    //movement
    public bool enableGravity = true;
    public float gravity =20;
    public float speed = 8;
    public float acceleration = 30;
    public float jumpHeight = 12;
    [HideInInspector]
    public float currentSpeed;
    [HideInInspector]
    public float targetSpeed;
    [HideInInspector]
    public bool facingRight = true;
    /// <summary>
    /// Per-second velocity carried between frames; its y part keeps gravity until grounding or a
    /// jump resets it.
    /// </summary>
    [HideInInspector]
    public Vector2 amountToMove;

    //status
    [HideInInspector]
    public bool isAlive = true;
    [HideInInspector]
    public bool isAttacking;

    //portal particles
    public GameObject portalParticles;

    // Use this for initialization
    void Start()
    {
        PlayerControllerScript.playerClass = PLAYER_CLASS.BOB;
        SpawnPlayerClass(Vector3.zero);

    }

    // Update is called once per frame
    void Update()
    {
        // Nothing runs while dead or paused, so the character freezes in place; attacks also wait
        // until the game starts or presentation mode is on.
        if (isAlive && !GameManager.isPaused)
        {
            if (GameManager.gameStarted || GameManager.presentationMode)
            {
                AttackInput();
            }
            MoveInput();

        }

    }

    /// <summary>
    /// Steps n toward target by a times the scaled frame time and clamps to target if the step
    /// crosses it. Example: n 7.8, target 8, a 30 and a scaled frame time of 0.02 give 8.4, the
    /// sign against target flips, so 8 is returned.
    /// </summary>
    float IncrementTowards(float n, float target, float a)
    {
        if (n == target)
        {
            return n;
        }
        else
        {
            float dir = Mathf.Sign(target - n);//calculate whether we are sbove or below target
            n += a * (Time.deltaTime * GameManager.timeScale) * dir;
            return (dir == Mathf.Sign(target - n)) ? n : target; // if n  has now pasted target then return target
        }
    }

    void AttackInput()
    {
        if (GameManager.enableAttack)
        {
            playerScript.NormalAttackInput();
        }

        if (GameManager.enableSpecialAttack)
        {
            // Both flags flip before SpecialAttack runs, so the special fires once;
            // PlayerRoboScript and PlayerTawauScript clear specialAttInUse later.
            if (gameManager.enableSpecialAtt && !gameManager.specialAttInUse)
            {
                // Accepts the Special button press or the Special axis at exactly full value, so a
                // partly pressed axis does not trigger.
                if(Input.GetButtonDown("Special")||Input.GetAxis("Special") == 1)
                {
                    gameManager.enableSpecialAtt = false;
                    gameManager.specialAttInUse = true;
                    playerScript.SpecialAttack();
                }
               

            }
        }

    }

    public virtual void MoveInput()
    {
        // When physics reports blocked movement, momentum is dropped at once unless a push-back
        // was flagged this frame.
        if (playerPhysics.movementStopped&& !pushedBack)
        {
            targetSpeed = 0;
            currentSpeed = 0;
           
        }
        pushedBack = false;
        if (GameManager.enableMove)
        {
            targetSpeed = Input.GetAxisRaw("Horizontal") * speed;
        }
        else
        {
            targetSpeed = 0;
        }

        currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);
        // Facing changes only with nonzero input, and localScale.x is set to exactly ±1 rather
        // than negated, so releasing input keeps the last facing.
        if (targetSpeed > 0 && !facingRight)
        {
            facingRight = true;
            Vector3 scale = player.transform.localScale;
            scale.x = 1;
            player.transform.localScale = scale;

        }
        else if (targetSpeed < 0 && facingRight)
        {
            facingRight = false;
            Vector3 scale = player.transform.localScale;
            scale.x = -1;
            player.transform.localScale = scale;
        }

        // Landing or hitting a ceiling cancels vertical velocity; a jump also needs grounded, so a
        // ceiling hit never starts one.
        if (playerPhysics.grounded || playerPhysics.hitTop)
        {
            amountToMove.y = 0;
            if (GameManager.enableJump)
            {
                if (playerPhysics.grounded && Input.GetButtonDown("Jump"))
                {
                    SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_JUMP01);
                    playerPhysics.grounded = false;
                    amountToMove.y = jumpHeight;
                }
            }
        }

        amountToMove.x = currentSpeed;
        if (enableGravity)
        {
            // Gravity builds up in the carried y velocity: with gravity 20 and a scaled frame time
            // of 0.02, y drops by 0.4 per frame, so a jump of 12 peaks after about 30 frames.
            amountToMove.y -= gravity * Time.deltaTime * GameManager.timeScale;
        }


        // amountToMove is a velocity, and only here is it scaled down to a per-frame displacement.
        playerPhysics.Move(amountToMove * Time.deltaTime * GameManager.timeScale);
    }

    /// <summary>
    /// A fresh instance spawns with its prefab scale, so a left-facing state is reapplied and the
    /// new character faces the same way; facingRight itself is kept.
    /// </summary>
    void ResetPlayer()
    {
        enableGravity = true;
        isAttacking = false;

        if (!facingRight)
        {
            Vector3 scale = player.transform.localScale;
            scale.x = -1;
            player.transform.localScale = scale;
        }
        
    }

    void SpawnPlayerClass(Vector3 newSpawnPosition)
    {
        GameManager.playerType = PlayerControllerScript.playerClass.ToString();

        player = Instantiate(playerClassPrefabList[(int)PlayerControllerScript.playerClass], newSpawnPosition, Quaternion.identity)as GameObject;
        player.transform.parent = transform;

        ResetPlayer();

        // DEMO maps to PlayerGrenadeScript; a class without a branch leaves playerScript at its
        // previous value.
        if (PlayerControllerScript.playerClass == PLAYER_CLASS.BOB)
        {
            playerScript = player.transform.GetComponent<PlayerBobScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.PIRATE)
        {
            playerScript = player.transform.GetComponent<PlayerPirateScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.NINJA)
        {
            playerScript = player.transform.GetComponent<PlayerNinjaScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.PAHLAWAN)
        {
            playerScript = player.transform.GetComponent<PlayerPahlawanScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.CHINA)
        {
            playerScript = player.transform.GetComponent<PlayerChinaScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.WILDWEST)
        {
            playerScript = player.transform.GetComponent<PlayerWildWestScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.COMMANDO)
        {
            playerScript = player.transform.GetComponent<PlayerCommandoScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.DEMO)
        {
            playerScript = player.transform.GetComponent<PlayerGrenadeScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.ROBO)
        {
            playerScript = player.transform.GetComponent<PlayerRoboScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.ABORIGINE)
        {
            playerScript = player.transform.GetComponent<PlayerAborigineScript>();
        }
        else if (PlayerControllerScript.playerClass == PLAYER_CLASS.TAWAU)
        {
            playerScript = player.transform.GetComponent<PlayerTawauScript>();
        }

        // Physics and Animator are read again from the new instance because MoveInput and the
        // class scripts use these cached references.
        playerPhysics = player.transform.GetComponent<CustomPhysics>();
        anim = player.transform.GetComponent<Animator>();
        

    }

    /// <summary>
    /// Picks a class from 1 to currentplayerCapped inclusive, never BOB (0), and rerolls through
    /// recursion until it differs from the current class. Example: with a cap of 3 and PIRATE (1)
    /// current, a roll of 1 calls again, while 2 or 3 is kept.
    /// </summary>
    void RandomCharacter()
    {
        randomClass = Random.Range(1, gameManager.currentplayerCapped + 1);

        if (randomClass != (int)PlayerControllerScript.playerClass)
        {
            PlayerControllerScript.playerClass = (PLAYER_CLASS)randomClass;
        }
        else
        {
            RandomCharacter();
        }
    }

    public void SwapCharacter()
    {
        // A newly unlocked class takes priority, so the swap goes to index currentplayerCapped
        // instead of a random pick.
        gameManager.CheckUnlockPlayer();
        gameManager.CheckDisplayUnlockPlayer();
        if (gameManager.showPlayerUnlocked)
        {
            gameManager.showPlayerUnlocked = false;
            PlayerControllerScript.playerClass = (PLAYER_CLASS)gameManager.currentplayerCapped;
            
        }
        else
        {
            RandomCharacter();
        }
        //storing the pos of the player
        Vector3 changePosition = player.transform.position;
        Destroy(player);

        SpawnPlayerClass(changePosition);
        Instantiate(portalParticles, changePosition, Quaternion.identity);
    }

    public void ChangeCharacter(int number)
    {
        // number is cast straight to the enum and used as a prefab index, so it must be a valid
        // class index.
        PlayerControllerScript.playerClass = (PLAYER_CLASS)number;
        Vector3 changePosition = player.transform.position;
        Destroy(player);

        SpawnPlayerClass(changePosition);
        Instantiate(portalParticles, changePosition, Quaternion.identity);
    }
}
