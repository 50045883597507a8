/*
 * Implements the laser-and-turret character. Holding Attack starts a charge that shows
 * ChargingLaser as a melee hitbox, and after laserTime of scaled time Update hides it and fires a
 * projectile through Attack. The special spawns a turret, copies its lifetime, fire rate, bullet,
 * facing, damage and speed onto it, and parents it under the shared bullet list. CalSAttDuration
 * ends the special once physics reports stopped movement.
 */
using UnityEngine;

public class PlayerRoboScript : PlayerClassScript
{
    float laserTimer;

    public GameObject turrent;
    public Transform turrentSpawnPoint;
    public GameObject turrentBullet;
    public int turrenBulletSpeed;
    public float laserTime =1;
    public float turrentShootTime = 1;
    public float lifeSpanOfProjectile = 1;
    public float lifeSpanOfTurrent = 5;

    /// <summary>
    /// True from the Attack press until the shot; it blocks a new charge while one is running.
    /// </summary>
    bool charging = false;
    public GameObject ChargingLaser;
    public int chargingLaserDmg;

    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();
        if (charging)
        {
            // Example: with laserTime 1 at timeScale 1, the shot fires on the first frame the
            // total passes one second; timeScale 0.5 doubles that.
            laserTimer += Time.deltaTime*GameManager.timeScale;
            if (laserTimer > laserTime)
            {
                ChargingLaser.SetActive(false);
                Attack();
                charging = false;
                laserTimer = 0;
            }
        }
    }
    public override void NormalAttackInput()
    {
        // Uses GetButton, not GetButtonDown, so holding Attack starts a new charge as soon as
        // attacks are enabled again.
        if (enableNormalAtt && Input.GetButton("Attack")&& !charging)
        {
            SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_ROBO_CHARGE);
            playerControllerScript.isAttacking = true;
            enableNormalAtt = false;
            charging = true;
            ChargingLaser.SetActive(true);
            ChargingLaser.GetComponent<MeleeWeaponScript>().dmg = chargingLaserDmg;

        }
    }
    public override void CalSAttDuration()
    {
        // The special ends only when physics reports stopped movement while it is in use, and
        // gravity is turned back on at the same moment.
        if (playerControllerScript.playerPhysics.movementStopped && playerControllerScript.gameManager.specialAttInUse)
        {
            playerControllerScript.gameManager.specialAttInUse = false;
            playerControllerScript.enableGravity = true;
        }
    }

    public override void Attack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_LASER01);
        enableNormalAtt = false;
        Rigidbody2D attackInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();

        attackInstance.gameObject.GetComponent<BulletClass>().dmg = normalAttDmg;
        attackInstance.gameObject.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;
        attackInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        if (playerControllerScript.facingRight)
        {
            // Velocity is fixed at spawn with the current timeScale; for a left shot only the x
            // scale is negated, which mirrors the sprite.
            attackInstance.velocity = new Vector2(bulletspeed, 0)*GameManager.timeScale;

        }
        else if (!playerControllerScript.facingRight)
        {
            attackInstance.velocity = new Vector2(-bulletspeed, 0)*GameManager.timeScale;
            Vector2 theScale = attackInstance.transform.localScale;
            theScale.x *= -1;
            attackInstance.transform.localScale = theScale;
        }
    }
    public override void SpecialAttack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_ROBO_SATT);
        Rigidbody2D attackInstance = (Instantiate(turrent, turrentSpawnPoint.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
        // Turret damage reuses normalAttDmg, and facing is copied at spawn, so later turns by the
        // player do not change it.
        attackInstance.gameObject.GetComponent<RoboTurrent>().lifeSpanOfTurrent = lifeSpanOfTurrent;
        attackInstance.gameObject.GetComponent<RoboTurrent>().shootTime = turrentShootTime;
        attackInstance.gameObject.GetComponent<RoboTurrent>().bullet = turrentBullet;
        attackInstance.gameObject.GetComponent<RoboTurrent>().facingRight = playerControllerScript.facingRight;
        attackInstance.gameObject.GetComponent<RoboTurrent>().lifeSpanOfProjectile = lifeSpanOfProjectile;
        attackInstance.gameObject.GetComponent<RoboTurrent>().dmg = normalAttDmg;
        attackInstance.gameObject.GetComponent<RoboTurrent>().turrenBulletSpeed = turrenBulletSpeed;
        attackInstance.transform.parent = PlayerControllerScript.bulletList.transform;
    }
}
