/*
 * Implements a delayed melee swing and a charged explosion special. Pressing Attack sets
 * isAttacking. Update adds to a delay until the swing happens, and UpdateAnimation plays preAttack
 * until attackDelayTime passes, then plays attack and enables the normalAttack hitbox. The
 * cooldown starts only after that swing, and EndAttack clears isAttacking and hides the hitbox.
 * The special sets isCharging; while it is in use, speed and jumpHeight are saved and zeroed, and
 * CalCharging spawns the explosion after chargingTime, clears specialAttInUse and restores them.
 */
using UnityEngine;

public class PlayerTawauScript : PlayerClassScript
{
    public GameObject normalAttack;
    public float attackDelayTime = 0.5f;
    float attackDelayTimer = 0;
    bool hasSwinged = false;

    public GameObject specialAttack;
    bool isCharging = false;
    public float chargingTime = 3;
    float chargingTimer;
    public int specialAttackDmg = 10;
    public float lifeSpanOfExplosion = 1;
    bool movementDisabled = false;
    /// <summary>
    /// These defaults equal the controller's default speed and jump height; each freeze overwrites
    /// them with the live values.
    /// </summary>
    float tempSpeed= 8f;
    float tempJumpHeight = 12f;



    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();
        // The delay counts only between the press and the swing; once hasSwinged is set it stops
        // growing until the next press.
        if (!hasSwinged && playerControllerScript.isAttacking)
        {
            attackDelayTimer += Time.deltaTime * GameManager.timeScale;
        }
        CalCharging();

        // The movementDisabled guard saves the values once per special; saving on a later frame
        // would capture the zeros, and those would be restored.
        if (playerControllerScript.gameManager.specialAttInUse && !movementDisabled)
        {
            tempSpeed = playerControllerScript.speed;
            tempJumpHeight = playerControllerScript.jumpHeight;
            playerControllerScript.speed = 0;
            playerControllerScript.jumpHeight = 0;
            movementDisabled = true;
            Debug.Log("Bob movement has been disabled");
        }
        else if(!playerControllerScript.gameManager.specialAttInUse && movementDisabled ==true)
        {

        }

    }
    public override void UpdateAnimation()
    {
        if (playerControllerScript.isAlive) // Not Player Death
        {
            // The special animation overrides attack and movement states, and death overrides
            // everything.
            if (!playerControllerScript.gameManager.specialAttInUse)
            {
                if (!playerControllerScript.isAttacking)
                {
                    if (!playerControllerScript.playerPhysics.grounded)
                    {
                        playerControllerScript.anim.Play("notGrounded");
                    }
                    else if (playerControllerScript.targetSpeed == 0)
                    {
                        playerControllerScript.anim.Play("idle");
                    }

                    else if (playerControllerScript.targetSpeed != 0)
                    {
                        playerControllerScript.anim.Play("walking");
                    }
                }
                else if(playerControllerScript.isAttacking)
                {
                    if (!hasSwinged)
                    {
                        playerControllerScript.anim.Play("preAttack");
                        Debug.Log("Tawau preAttacking");
                    }
                    
                    // Example: attackDelayTime 0.5 at timeScale 1 keeps preAttack for half a
                    // second, then the hitbox goes live with normalAttDmg.
                    if (!hasSwinged && attackDelayTimer > attackDelayTime)
                    {
                        hasSwinged = true;
                        playerControllerScript.anim.Play("attack");
                        attackDelayTimer = 0;
                        
                        Debug.Log("Tawau attacking");
                        normalAttack.GetComponent<MeleeWeaponScript>().dmg = normalAttDmg;
                        normalAttack.SetActive(true);
                        Debug.Log("Attacking Spawned");

                    }

                }
            }
            else{
                playerControllerScript.anim.Play("special");
            }

        }
        else // Player Death
        {
            playerControllerScript.anim.Play("die");
        }
    }

    public override void NormalAttackInput()
    {
        if (enableNormalAtt && Input.GetButtonDown("Attack"))
        {
            playerControllerScript.isAttacking = true;
            Attack();
        }
    }

    public override void CalNormalAttTime()
    {
        // The cooldown waits for hasSwinged, so the press-to-swing delay does not count toward it;
        // clearing hasSwinged here lets the next press start a new delay.
        if (!enableNormalAtt && hasSwinged)
        {
            normalAttCoolDownTimer += Time.deltaTime * GameManager.timeScale;
            if (normalAttCoolDownTimer > normalAttCoolDownTime)
            {
                hasSwinged = false;
                enableNormalAtt = true;
                normalAttCoolDownTimer = 0;
                
            }
            
        }
    }

    public override void Attack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_TAWAU_ATT);
        // Only blocks further presses; damage comes from the hitbox enabled in UpdateAnimation.
        enableNormalAtt = false;
    }
    public override void EndAttack()
    {
        playerControllerScript.isAttacking = false;
        normalAttack.SetActive(false);
    }

    public override void SpecialAttack()
    {
        isCharging = true;
    }

    public void CalCharging()
    {
        if (isCharging)
        {
            chargingTimer += Time.deltaTime * GameManager.timeScale;
            // The explosion spawns at this object's position when charging ends, after 3 seconds
            // at timeScale 1 with the default chargingTime; clearing specialAttInUse here ends the
            // special.
            if (chargingTimer > chargingTime)
            {
                SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_TAWAU_SATT);
                Rigidbody2D attackInstance = (Instantiate(specialAttack, transform.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
                attackInstance.gameObject.GetComponent<TawauExplosionScript>().dmg = specialAttackDmg;
                attackInstance.gameObject.GetComponent<TawauExplosionScript>().lifeSpanOfProjectile = lifeSpanOfExplosion;
                Debug.Log("Tawau Special Skill");
                chargingTimer = 0;
                isCharging = false;
                playerControllerScript.gameManager.specialAttInUse = false;
                playerControllerScript.speed = tempSpeed;
                playerControllerScript.jumpHeight = tempJumpHeight;
                movementDisabled = false;
                Debug.Log("Bob movement has been enabled");
            }
        }
    }
}
