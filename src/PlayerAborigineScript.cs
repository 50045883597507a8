/*
 * Spawns the Aborigine character's projectiles: a straight bullet for the normal attack and a
 * giant boomerang for the special attack. Each spawned object's BulletClass receives the damage,
 * the controller reference and the shared lifespan from this component. Attack clears
 * enableNormalAtt itself, and the inherited cooldown timer turns it back on.
 */
using UnityEngine;

public class PlayerAborigineScript : PlayerClassScript
{
    public GameObject GiantBoomerang;
    public int specialDmg;
    public float lifeSpanOfProjectile = 3f; //i has a lifespan if lifespan set to zero it doesnt dissapear  
    public float delayTime = 1f;

    public float speedGiantBoomerang = 5f;

    //normal Att
    public override void Attack()
    {
        //disable normal Att
        enableNormalAtt = false;

        Rigidbody2D bulletInstance = (Instantiate(bullet, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        bulletInstance.gameObject.GetComponent<BulletClass>().dmg = normalAttDmg;

        bulletInstance.gameObject.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

        bulletInstance.gameObject.GetComponent<BulletClass>().lifeSpanOfProjectile = lifeSpanOfProjectile;

        //check for direction of char and speed he's currently moving then shoot bullet
        if (playerControllerScript.facingRight)
        {
            // Scaling by GameManager.timeScale means a scale of 0 spawns a motionless bullet,
            // while speed.x keeps the unscaled value.
            bulletInstance.velocity = new Vector2(bulletspeed, 0) * GameManager.timeScale;
            bulletInstance.gameObject.GetComponent<BulletClass>().speed.x = bulletspeed;
        }

        else
        {
            bulletInstance.velocity = new Vector2(-bulletspeed, 0) * GameManager.timeScale;
            //to make the angularvelocity work backwards
            bulletInstance.gameObject.GetComponent<BulletClass>().speed.x = (-bulletspeed);
            // Facing left, the sprite is mirrored by negating only x, so a scale of (1, 1) becomes
            // (-1, 1).
            Vector2 theScale = bulletInstance.transform.localScale;
            theScale.x *= -1;
            bulletInstance.transform.localScale = theScale;
        }
    }

    //special Att
    public override void SpecialAttack()
    {
        // No velocity is set here; delayTime and speedGiantBoomerang go to the boomerang's own
        // AborigineGiantBoomerang component instead.
        Rigidbody2D giantBoomerang = (Instantiate(GiantBoomerang, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        giantBoomerang.gameObject.GetComponent<BulletClass>().dmg = specialDmg;

        giantBoomerang.gameObject.GetComponent<BulletClass>().playerControllerScript = playerControllerScript;

        giantBoomerang.gameObject.GetComponent<BulletClass>().lifeSpanOfProjectile = lifeSpanOfProjectile;

        giantBoomerang.gameObject.GetComponent<AborigineGiantBoomerang>().delayTime = delayTime;

        giantBoomerang.gameObject.GetComponent<AborigineGiantBoomerang>().speedGiantBoomerang = speedGiantBoomerang;
    }
}
