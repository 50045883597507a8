using UnityEngine;

/// <summary>
/// The special is a dash that lasts until the hero hits a wall; during it, enemies take damage and
/// bullets are destroyed.
/// </summary>
public class PlayerNinjaScript : PlayerClassScript
{
    //object for Special Skill
    public GameObject specialSkill;

    //variables for Special skills variables
    public int specialDmg = 24;

    //update for ninja
    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();

        //do something for special att
        if (!playerControllerScript.gameManager.specialAttInUse)
        {
            // The skill object is kept in step with the special flag on every frame.
            specialSkill.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the timed duration: the special ends only when movement stops, and gravity comes
    /// back.
    /// </summary>
    public override void CalSAttDuration()
    {
        //using special att until player hit the wall
        if (playerControllerScript.playerPhysics.movementStopped && playerControllerScript.gameManager.specialAttInUse)
        {
            playerControllerScript.gameManager.specialAttInUse = false;
            playerControllerScript.enableGravity = true;
        }
    }

    //normal Att
    public override void Attack()
    {
        //disable normal Att
        enableNormalAtt = false;

        Rigidbody2D bulletInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        bulletInstance.gameObject.GetComponent<BulletClass>().dmg = normalAttDmg;

        bulletInstance.gameObject.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

        //for list purpose and make every bullet into one bullets parent(for destroying bullets)
        bulletInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        //check for direction of char and speed he's currently moving then shoot bullet
        if (playerControllerScript.facingRight)
        {
            bulletInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
        }

        else
        {
            bulletInstance.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;
            Vector2 theScale = bulletInstance.transform.localScale;
            theScale.x *= -1;
            bulletInstance.transform.localScale = theScale;
        }
    }

    //special Att
    public override void SpecialAttack()
    {
        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_NINJA_SATT);

        //set special Att to true
        playerControllerScript.gameManager.specialAttInUse = true;
        //disable gravity
        playerControllerScript.enableGravity = false;

        //set its speed to the mentioned speed and turn off any y velocity
        if (playerControllerScript.facingRight)
        {
            // The dash adds 50 to the current speed in the facing direction.
            playerControllerScript.currentSpeed += 50;
        }
        else
        {
            playerControllerScript.currentSpeed -= 50;
        }

        // Clearing vertical movement keeps the dash level while gravity is off.
        playerControllerScript.amountToMove.y = 0;

        //activates its special att(senkuu);
        specialSkill.SetActive(true);

        //give it special dmg
        specialSkill.GetComponent<NinjaSpecialSkill>().specialDmg = specialDmg;
    }

    //protected condition version for checking collision
    public override void CheckCollisionCondition(Collider2D col)
    {
        //if collide with uncontrollable enemy and its colliding trigger is set
        if ((col.gameObject.tag == "Enemy") && (col.gameObject.GetComponent<EnemyClassScript>().killPlayer))
        {
            //kill player if special att is not in use
            if (!playerControllerScript.gameManager.specialAttInUse)
            {
                //when not in game level teleport player back to home when touch enemy
                if (playerControllerScript.gameManager.gameLevel == GameManager.GAME_LEVEL.TUTORIAL)
                {
                    // This teleport only happens while the special is off.
                    transform.position = new Vector2(0, 0);
                }

                // when in game level kill player
                else if (playerControllerScript.isAlive)
                {
                    playerControllerScript.isAlive = false;
                    PlayDieSound();
                }
            }
            //destroy enemy if special att is in use
            else
            {
                // The special deals damage to the enemy without killing the hero.
                col.gameObject.GetComponent<EnemyClassScript>().Hurt(specialDmg);
            }
        }

        //if collide with bullet and its colliding trigger is set
        if ((col.gameObject.tag == "Bullet") && (col.gameObject.GetComponent<BulletClass>().killPlayer))
        {
            //if special not in use, kill player
            if (!playerControllerScript.gameManager.specialAttInUse)
            {
                // This bullet branch has no alive check, so the die sound can play again.
                playerControllerScript.isAlive = false;
                PlayDieSound();
            }
            //remove the bullet if special is in use
            else
            {
                Destroy(col.gameObject);
            }
        }
    }
}
