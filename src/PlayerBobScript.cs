using UnityEngine;

/// <summary>
/// Has no attack clip, so attacking never changes its animation.
/// </summary>
public class PlayerBobScript : PlayerClassScript
{
    //bob's update animation are different than other character
    //because bob doesnt have attack animation
    public override void UpdateAnimation()
    {

        if (playerControllerScript.isAlive)
        {
            //in air
            if (playerControllerScript.playerPhysics.grounded == false)
            {
                playerControllerScript.anim.Play("notGrounded");
            }

            //idle
            else if (playerControllerScript.targetSpeed == 0)
            {
                playerControllerScript.anim.Play("idle");
            }

            //moving
            else
            {
                playerControllerScript.anim.Play("walking");
            }
        }
        else
        {
            //die animation
            playerControllerScript.anim.Play("die");
        }
    }
}
