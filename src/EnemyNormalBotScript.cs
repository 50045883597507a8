using UnityEngine;

public class EnemyNormalBotScript : EnemyClassScript {

	#region Enemy Functions

	public override void Move() {
		
		if (enemyPhysics.movementStopped) {
			targetSpeed = 0;
			currentSpeed = 0;
		}
		
		if (moveRight) {
			targetSpeed = speed;
			
			// Clearing hitWall first keeps one wall contact from causing repeated flips; the
			// direction test ignores a hit from before the last turn.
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
		
		if (enemyPhysics.grounded) {
			amountToMove.y = 0;
		}

		currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);

		amountToMove.x = currentSpeed;
		// Vertical speed builds up under gravity until grounding resets it; the sum is scaled by
		// frame time for physics.
		amountToMove.y -= gravity * Time.deltaTime;
		enemyPhysics.Move(amountToMove * Time.deltaTime);

	}

	#endregion
}
