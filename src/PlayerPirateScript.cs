using UnityEngine;

/// <summary>
/// Fires a 14-pellet shotgun as its normal attack and throws a fire bomb as its special.
/// </summary>
public class PlayerPirateScript : PlayerClassScript
{
    //original impulse force launched for pirate bomb
    public Vector2 force = new Vector2(400, 300);
    public Vector2 fireForce = new Vector2(20, 100);
    public GameObject PirateBomb;

    public GameObject fire;

    public int fireDmg;
    public float fireTime;

    public GameObject explosion;

    public int explosionDmg = 24;
    public float explosionTime = 1;

    //normal att
    public override void Attack()
    {
        //push back character
        if (playerControllerScript.facingRight)
        {
            playerControllerScript.currentSpeed -= pushBack;
            playerControllerScript.pushedBack = true;
        }
        else
        {
            playerControllerScript.currentSpeed += pushBack;
            playerControllerScript.pushedBack = true;
        }

        //spawn 14 different bullet with diffrent forces
        for (int i = 0; i < 14; i++)
        {
            #region random force to exert into pellet

            //exert random force for the pellet to exert up or down
            float randomYForce = Random.Range(((bulletspeed / 25) * -1), (bulletspeed / 5));

            //exert random force for the pellet to trajectory longer or shorter
            float randomXForce = Random.Range(bulletspeed / 5, bulletspeed);

            #endregion

            Rigidbody2D bulletInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

            //parent all the game object that being instantiate
            bulletInstance.transform.parent = PlayerControllerScript.bulletList.transform;

            //give instantiated bullet reference to the player controller class
            bulletInstance.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

            bulletInstance.GetComponent<BulletClass>().dmg = normalAttDmg;

            //make the bullet stop when time scale is 0
            bulletInstance.GetComponent<Rigidbody2D>().drag = bulletInstance.GetComponent<Rigidbody2D>().drag * GameManager.timeScale;
            bulletInstance.GetComponent<Rigidbody2D>().angularDrag = bulletInstance.GetComponent<Rigidbody2D>().angularDrag * GameManager.timeScale;

            //exert force to the bullet depend on the character's direction
            if (playerControllerScript.facingRight)
            {
                bulletInstance.velocity = new Vector2(randomXForce, randomYForce) * GameManager.timeScale;
            }

            else
            {
                bulletInstance.velocity = new Vector2(-randomXForce, randomYForce) * GameManager.timeScale;
                // All 14 pellets share one random spread, only mirrored when facing left.
                bulletInstance.transform.localScale *= -1;
            }
        }
    }

    //override the function of sound for 1 shoot projecitle
    public override void PlayShootSound()
    {
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_SHOTGUN01);
    }

    //special att
    public override void SpecialAttack()
    {

        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_SHOOT01);

        //spawn bomb
        Rigidbody2D BombInstance = (Instantiate(PirateBomb, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        //parent all the game object that being instantiate
        BombInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        BombInstance.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

        //set pirateBomb script
        BombInstance.GetComponent<PirateBombScript>().fire = fire;

        BombInstance.GetComponent<PirateBombScript>().fireDmg = fireDmg;

        BombInstance.GetComponent<PirateBombScript>().fireTime = fireTime;

        BombInstance.GetComponent<PirateBombScript>().force = fireForce;

        BombInstance.GetComponent<PirateBombScript>().explosion = explosion;

        // The bomb's explosion damage comes from explosion damage, not normal attack damage.
        BombInstance.GetComponent<PirateBombScript>().dmg = explosionDmg;

        BombInstance.GetComponent<PirateBombScript>().explosionTime = explosionTime;

        //exert force to the bomb
        if (playerControllerScript.facingRight)
        {
            BombInstance.AddForce(new Vector2(force.x, force.y) * GameManager.timeScale);
        }
        else
        {
            BombInstance.AddForce(new Vector2(-force.x, force.y) * GameManager.timeScale);
        }
    }
}
