using UnityEngine;

/// <summary>
/// The normal attack charges while the button is held; the special removes pushback until it ends.
/// </summary>
public class PlayerCommandoScript : PlayerClassScript
{
    //vars for original pushback
    private float tempOriginalPushBack;

    //for ending special attack
    private bool endSpecialAttack;

    public int minYspeed = -5;
    public int maxYspeed = 5;

    public float lifeSpanOfProjectile = 5f;//i has a lifespan if lifespan set to zero it doesnt dissapear

    //for charging variables
    public float attackChargeTime = 1;
    private float attackChargeTimer;
    private bool charging;
    private float flashTimer;//for flash color effect
    private float flashTime = .2f;
    private float flashDelayTime = .1f;


    //update for commando
    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();

        //do smth for special att
        if (!playerControllerScript.gameManager.specialAttInUse && endSpecialAttack)
        {
            // Runs once, after the special has ended, to put the saved pushback back.
            pushBack = tempOriginalPushBack;
            endSpecialAttack = false;
            playerRenderer.color = Color.white;
            Debug.Log("PushBack is BACK!");
        }
        else
        {
            //flash function to change test color when special active
            Flash();
        }
    }

    //input for normal att of commando
    public override void NormalAttackInput()
    {
        //if can attack and if attack button is held
        if (enableNormalAtt && Input.GetButton("Attack"))
        {
            // The charge sound plays only once for each hold.
            if (!charging)
            {
                charging = true;

                SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_COMMANDO_CHARGE);
            }
            //if still charging attack
            if (attackChargeTimer < attackChargeTime)
            {
                Debug.Log("Charging!");
                attackChargeTimer += Time.deltaTime * GameManager.timeScale;
            }

            //if charging is done
            if (attackChargeTimer > attackChargeTime)
            {
                //fire the projectile
                Debug.Log("Ready to Fire!");

                //NORMAL ATTACK HAPPENS HERE
                playerControllerScript.isAttacking = true;
                enableNormalAtt = false;
                // Firing does not reset the charge, so while the button stays held, every cooldown
                // ends with another shot.
                Attack();
            }
        }

        if (Input.GetButtonUp("Attack"))
        {
            charging = false;
            // Letting go throws away a partial charge.
            attackChargeTimer = 0;
        }
    }

    //normal Att
    public override void Attack()
    {
        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_COMMANDO_ATT);

        //push back character
        if (playerControllerScript.facingRight)
        {
            // Pushback always pushes against the facing direction.
            playerControllerScript.currentSpeed -= pushBack;
            playerControllerScript.pushedBack = true;
        }
        else
        {
            playerControllerScript.currentSpeed += pushBack;
            playerControllerScript.pushedBack = true;
        }

        // random the amount of speed to increase on y axis
        float randomYForce = Random.Range(minYspeed, maxYspeed + 1);

        // instantiate bullet
        Rigidbody2D bulletInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        //parent all the game object that being instantiate
        bulletInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        bulletInstance.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

        bulletInstance.GetComponent<BulletClass>().dmg = normalAttDmg;

        bulletInstance.GetComponent<BulletClass>().lifeSpanOfProjectile = lifeSpanOfProjectile;

        //check for the player face right, exert force accordingly
        if (playerControllerScript.facingRight)
        {
            bulletInstance.velocity = new Vector2(bulletspeed, randomYForce) * GameManager.timeScale;

        }
        else
        {
            bulletInstance.velocity = new Vector2(-bulletspeed, randomYForce) * GameManager.timeScale;

            bulletInstance.transform.localScale *= -1;
        }
    }

    //special att
    public override void SpecialAttack()
    {
        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_COMMANDO_SATT);

        //KEEP RECORD OF THE INITIAL PUSHBACK AND REMOVE PUSHBACK
        tempOriginalPushBack = pushBack;
        // The old value is saved above and comes back only after the special ends.
        pushBack = 0;
        Debug.Log("PushBack is GONE!");

        //do smth in update function when special is done
        endSpecialAttack = true;
    }

    // flash a particular color when it has powered up
    public void Flash()
    {
        //when special attack is used make the sprite flash in cycle
        if (playerControllerScript.gameManager.specialAttInUse)
        {
            // Uses unscaled time, so the flash keeps running while the game time scale is zero.
            flashTimer += Time.deltaTime;

            playerRenderer.color = Color.red;

            // Each cycle shows red for 0.2 seconds, then white for 0.1, then starts again.
            if (flashTimer > flashTime)
            {
                playerRenderer.color = Color.white;

                if (flashTimer > flashTime + flashDelayTime)
                {
                    flashTimer = 0;
                }
            }
        }
    }
}
