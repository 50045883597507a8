using UnityEngine;

/// <summary>
/// Fires a rocket as its normal attack and raises a wall as its special.
/// </summary>
public class PlayerChinaScript : PlayerClassScript
{
    public GameObject explosion;
    public float explosionTime = 1;

    //giant wall variables
    public GameObject GreatWall;
    public Transform GreatWallSpawnPoint;

    public float lifeSpanOfProjectile = 3f;//i has a lifespan if lifespan set to zero it doesnt dissapear

    //variables for BulletClass
    public float hasChangedSpeedTime = 0.3f;
    public int newBulletSpeed = 20;

    public float lifeSpanOfWall = 3f;

    //normal Att
    public override void Attack()
    {
        Rigidbody2D bulletInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().playerControllerScript = playerControllerScript;

        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().dmg = normalAttDmg;

        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().explosion = explosion;

        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().lifeSpanOfProjectile = lifeSpanOfProjectile;

        // The rocket changes to the new speed after this many seconds.
        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().hasChangedSpeedTime = hasChangedSpeedTime;

        bulletInstance.gameObject.GetComponent<ChinaBazookaScript>().newBulletSpeed = newBulletSpeed;

        //parent all the game object that being instantiate
        bulletInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        //check for direction of char and speed he's currently moving then shoot bullet
        if (playerControllerScript.facingRight)
        {
            bulletInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
        }
        else
        {
            bulletInstance.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;

            // This flips both x and y, so the rocket sprite turns upside down as well as mirrored.
            bulletInstance.transform.localScale *= -1;
        }
    }

    //special Att
    public override void SpecialAttack()
    {
        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_SHOOT01);

        Rigidbody2D giantWall = (Instantiate(GreatWall, GreatWallSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        // The wall disappears after its lifetime runs out.
        giantWall.GetComponent<ChinaGreatWallScript>().lifeSpanOfProjectile = lifeSpanOfWall;

        //parent all the game object that being instantiate
        giantWall.transform.parent = PlayerControllerScript.bulletList.transform;
    }
}
