using UnityEngine;

/// <summary>
/// Throws one grenade as its normal attack and one grenade for each entry in the force list as its
/// special.
/// </summary>
public class PlayerGrenadeScript : PlayerClassScript
{
    //original impulse force launched for grenade
    public Vector2 force = new Vector2(400, 300);
    public GameObject GrenadeBomb;
    public GameObject explosion;
    public float explosionTime = 1;

    public Vector2[] specialForceList;

    //normal att
    public override void Attack()
    {
        //spawn grenade bomb
        Rigidbody2D BombInstance = (Instantiate(GrenadeBomb, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

        BombInstance.GetComponent<GrenadeBombScript>().playerControllerScript = playerControllerScript;

        BombInstance.GetComponent<GrenadeBombScript>().explosion = explosion;

        BombInstance.GetComponent<GrenadeBombScript>().explosionTime = explosionTime;

        BombInstance.GetComponent<GrenadeBombScript>().dmg = normalAttDmg;

        //parent all the game object that being instantiate
        BombInstance.transform.parent = PlayerControllerScript.bulletList.transform;

        //exert force to the bomb
        if (playerControllerScript.facingRight)
        {
            // AddForce is a single push here, so with the time scale at zero the grenade does not
            // move.
            BombInstance.AddForce(new Vector2(force.x, force.y) * GameManager.timeScale);
        }
        else
        {
            BombInstance.AddForce(new Vector2(-force.x, force.y) * GameManager.timeScale);
        }
    }

    //special att
    public override void SpecialAttack()
    {
        //spawn multiple grenade bomb
        for (int i = 0; i < specialForceList.Length; i++)
        {
            Rigidbody2D BombInstance = (Instantiate(GrenadeBomb, bulletSpawnPoint.position, Quaternion.identity) as GameObject).rigidbody2D;

            //give instantiated bullet reference to the player controller class
            BombInstance.GetComponent<GrenadeBombScript>().playerControllerScript = playerControllerScript;

            //set grenade bomb
            BombInstance.GetComponent<GrenadeBombScript>().explosion = explosion;

            BombInstance.GetComponent<GrenadeBombScript>().explosionTime = explosionTime;

            // The special grenades use normal attack damage.
            BombInstance.GetComponent<GrenadeBombScript>().dmg = normalAttDmg;

            //parent all the game object that being instantiate
            BombInstance.transform.parent = PlayerControllerScript.bulletList.transform;

            //exert force to the bomb, mirrored when facing left like the normal attack
            BombInstance.AddForce(new Vector2(playerControllerScript.facingRight ? specialForceList[i].x : -specialForceList[i].x, specialForceList[i].y) * GameManager.timeScale);
        }
    }
}
