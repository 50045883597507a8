using UnityEngine;

/// <summary>
/// Swings a melee weapon as its normal attack; the special shows an aura that stops all deaths from
/// touch.
/// </summary>
public class PlayerPahlawanScript : PlayerClassScript
{
    //versus other char pahlawan has normal att. using meelle weapon to damage enemy
    public GameObject normalAttack;

    //object for special Att aura
    public GameObject SpecialAttackAura;

    //update for pahlawan
    public override void Update()
    {
        UpdateAnimation();
        CalNormalAttTime();
        CalSAttDuration();

        //do something for special att
        if (!playerControllerScript.gameManager.specialAttInUse)
        {
            SpecialAttackAura.SetActive(false);
        }
    }

    //normal Att
    public override void Attack()
    {
        //disable normal Att until he gets back to normal Att animation
        enableNormalAtt = false;

        //give his weapon the dmg and let him do an attack
        normalAttack.GetComponent<MeleeWeaponScript>().dmg = normalAttDmg;
        // The weapon stays active until the animation calls EndAttack.
        normalAttack.SetActive(true);
    }

    //end Att
    public override void EndAttack()
    {
        //do function end attack normally
        playerControllerScript.isAttacking = false;
        //make sure that melle weapon dissapears
        normalAttack.SetActive(false);
    }

    //special att
    public override void SpecialAttack()
    {
        //SoundFX
        SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_PAHLAWAN_SATT);

        //set variables and let aura appear
        playerControllerScript.gameManager.specialAttInUse = true;

        SpecialAttackAura.SetActive(true);

    }

    //protective trigger to check colliding object to make sure char  will not die when special is on
    public override void CheckCollisionCondition(Collider2D col)
    {
        //if collide with uncontrollable enemy and its colliding trigger is set and special is not on, kill player
        if ((col.gameObject.tag == "Enemy") && (col.gameObject.GetComponent<EnemyClassScript>().killPlayer) && (!playerControllerScript.gameManager.specialAttInUse))
        {
            playerControllerScript.isAlive = false;
            PlayDieSound();
            // Hides the weapon so a dead hero keeps no active hitbox.
            EndAttack();
        }

        //if collide with bullet and its colliding trigger is set and special is not on, kill player
        if ((col.gameObject.tag == "Bullet") && (col.gameObject.GetComponent<BulletClass>().killPlayer) && (!playerControllerScript.gameManager.specialAttInUse))
        {
            playerControllerScript.isAlive = false;
            PlayDieSound();
            EndAttack();
        }
    }
}
