/*
 * Implements a revolver with a magazine, a reload, a stronger last shot and a two-way special.
 * Each Attack press counts a shot in bulletCounter, and the shot that reaches bulletCount fires
 * finalBullet. Update then disables attacks, which makes CalNormalAttTime run the reload timer and
 * reset the counter. AmmoUpdate shows the counter on the Ammo animator each frame. While the
 * special is in use, Update shows secondGun and calls SpecialAttack every specialIntervalTime,
 * which sends one bullet right and one left whatever the facing.
 */
using UnityEngine;

public class PlayerWildWestScript : PlayerClassScript
{
    /// <summary>
    /// Shots fired since the last reload; AmmoUpdate turns it into a rounds-left display.
    /// </summary>
    public int bulletCounter;
    public Transform BulletSpawnPointBehind;



    public int bulletCount = 6;
    public float reloadTime = 2;
    float reloadTimer;

    public int finalBulletDmg = 24;

    public float specialIntervalTime = 0.5f;
    float specialIntervalTimer = 0;
    public GameObject secondGun;
    public float lifeSpanOfProjectile = 3;
    public GameObject finalBullet;

    public GameObject Ammo;
    public Animator ammoAnim;

    // Use this for initialization
    public override void Initialize()
    {
         // AmmoUpdate plays its states through this cached Animator.
         ammoAnim= Ammo.GetComponent<Animator>();
    }

    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();
        AmmoUpdate();
        // The enableNormalAtt check makes the reload sound play once per empty magazine, because
        // the flag turns false right here.
        if (bulletCounter >= bulletCount && enableNormalAtt)
        {
            enableNormalAtt = false;
            SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_WILDWEST_RELOAD);
        }

        if (playerControllerScript.isAlive)
        {
            if (playerControllerScript.gameManager.specialAttInUse)
            {
                // isAttacking is forced on every frame of the special. Example: an interval of 0.5
                // at timeScale 1 fires a pair about twice a second.
                playerControllerScript.isAttacking = true;
                secondGun.SetActive(true);
                specialIntervalTimer += Time.deltaTime * GameManager.timeScale;
                if (specialIntervalTimer > specialIntervalTime)
                {
                    Debug.Log("Wild West Special Attack");
                    SpecialAttack();
                    specialIntervalTimer = 0;
                }
            }
            else { secondGun.SetActive(false); }
        }
    }

    public override void CalNormalAttTime()
    {
        // Any disabled state counts as reloading. Example with defaults: six presses fire five
        // bullets and then the final one, and after more than 2 s of scaled time the counter
        // returns to 0 and firing resumes.
        if (!enableNormalAtt)
        {
            Debug.Log("RELOADING!");
            reloadTimer += Time.deltaTime * GameManager.timeScale;
            if (reloadTimer > reloadTime)
            {
                enableNormalAtt = true;
                bulletCounter = 0;
                reloadTimer = 0;
                Debug.Log("finished readloading!");
            }

        }
    }

    public override void NormalAttackInput()
    {
        if (enableNormalAtt && Input.GetButtonDown("Attack"))
        {
            bulletCounter += 1;
            Debug.Log("bulletCounter : " + bulletCounter);
            playerControllerScript.isAttacking = true;
            // The last shot of the magazine fires finalBullet with finalBulletDmg, 24 by default,
            // instead of a normal bullet.
            if(bulletCounter == bulletCount)
            {
                finalAttack();
            }
            else
            {
                Attack();
            }
            
        }

    }

    public override void Attack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_WILDWEST_ATT);
        Rigidbody2D attackInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
        attackInstance.gameObject.GetComponent<WildWestBullet>().playerControllerScript = playerControllerScript;
        attackInstance.gameObject.GetComponent<WildWestBullet>().dmg = normalAttDmg;
        attackInstance.gameObject.GetComponent<WildWestBullet>().lifeSpanOfProjectile = lifeSpanOfProjectile;

        if (playerControllerScript.facingRight)
        {
            attackInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
        }
        else if (!playerControllerScript.facingRight)
        {
            attackInstance.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;
            // Multiplying a Vector3 by -1 negates the x, y and z scale, not only x.
            attackInstance.transform.localScale *= -1;
        }
    }

    /// <summary>
    /// Same as Attack, but spawns finalBullet with finalBulletDmg.
    /// </summary>
    public void finalAttack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_WILDWEST_ATT);
        Rigidbody2D attackInstance = (Instantiate(finalBullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
        attackInstance.gameObject.GetComponent<WildWestBullet>().playerControllerScript = playerControllerScript;
        attackInstance.gameObject.GetComponent<WildWestBullet>().dmg = finalBulletDmg;
        attackInstance.gameObject.GetComponent<WildWestBullet>().lifeSpanOfProjectile = lifeSpanOfProjectile;
        if (playerControllerScript.facingRight)
        {
            attackInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
        }
        else if (!playerControllerScript.facingRight)
        {
            attackInstance.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;
            attackInstance.transform.localScale *= -1;
        }
    }

    public override void SpecialAttack()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_WILDWEST_ATT);
        Rigidbody2D attackInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
        attackInstance.gameObject.GetComponent<WildWestBullet>().playerControllerScript = playerControllerScript;
        attackInstance.gameObject.GetComponent<WildWestBullet>().dmg = normalAttDmg;
        attackInstance.gameObject.GetComponent<WildWestBullet>().lifeSpanOfProjectile = lifeSpanOfProjectile;
        // Directions are fixed: the front bullet always moves right, and the one from
        // BulletSpawnPointBehind always moves left.
        attackInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
        
        Rigidbody2D attackInstanceBack = (Instantiate(bullet, BulletSpawnPointBehind.position, Quaternion.identity) as GameObject).GetComponent<Rigidbody2D>();
        attackInstanceBack.gameObject.GetComponent<WildWestBullet>().playerControllerScript = playerControllerScript;
        attackInstanceBack.gameObject.GetComponent<WildWestBullet>().dmg = normalAttDmg;
        attackInstanceBack.gameObject.GetComponent<WildWestBullet>().lifeSpanOfProjectile = lifeSpanOfProjectile;
        attackInstanceBack.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;
        attackInstanceBack.transform.localScale *= -1;
        
    }

    public void AmmoUpdate()
    {
        // The Ammo x scale is set to exactly ±1 to follow facing.
        if (playerControllerScript.facingRight)
        {
            Ammo.transform.localScale = new Vector3(1, Ammo.transform.localScale.y, Ammo.transform.localScale.z);
        }
        else
        {
            Ammo.transform.localScale = new Vector3(-1, Ammo.transform.localScale.y, Ammo.transform.localScale.z);
        }

        // State names show rounds left, so a counter of 2 plays "4". Counters above 6 match no
        // branch and keep the current state, so these names cover a bulletCount of 6 or less.
        if (bulletCounter == 0)
        {
            ammoAnim.Play("6");
        }
        else if (bulletCounter == 1)
        {
            ammoAnim.Play("5");
        }
        else if (bulletCounter == 2)
        {
            ammoAnim.Play("4");
        }
        else if (bulletCounter == 3)
        {
            ammoAnim.Play("3");
        }
        else if (bulletCounter == 4)
        {
            ammoAnim.Play("2");
        }
        else if (bulletCounter == 5)
        {
            ammoAnim.Play("1");
        }
        else if (bulletCounter ==6)
        {
            ammoAnim.Play("0");
        }
    }
}
