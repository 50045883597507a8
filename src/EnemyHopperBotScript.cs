using UnityEngine;

public class EnemyHopperBotScript : EnemyClassScript {

		#region Enemy Functions
	public override void UpdateAnimation() {
		if (isAlive) {
			anim.Play("Walking");
		} else if (!isAlive) {
			anim.Play("Die");
		}
	}
	public override void Move() {
		
		if (enemyPhysics.movementStopped) {
			targetSpeed = 0;
			currentSpeed = 0;
		}
		
		if (moveRight) {
			targetSpeed = speed;
			
			if (enemyPhysics.hitWall && amountToMove.x > 0) {
				enemyPhysics.hitWall = false;
				Flip();
			}
		} else if (!moveRight) {
			targetSpeed = -speed;
			
			if (enemyPhysics.hitWall && amountToMove.x < 0) {
				enemyPhysics.hitWall = false;
				Flip();
			}
		}
		
		// On landing it clears grounded and sets upward speed to jumpHeight. Gravity below then
		// pulls it back down, and the next landing repeats the hop.
		if (enemyPhysics.grounded) {
			amountToMove.y = 0;
			enemyPhysics.grounded = false;
			amountToMove.y = jumpHeight;
		}
		
		currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);
		
		amountToMove.x = currentSpeed;
		amountToMove.y -= gravity * Time.deltaTime;
		enemyPhysics.Move(amountToMove * Time.deltaTime);
		
	}

	#endregion
}
