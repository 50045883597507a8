/*
 * Drives a walking patrol enemy each frame. It picks a signed target speed from its facing and
 * turns around after hitting a wall in that direction. It then eases the current speed toward the
 * target and adds gravity before moving.
 */
using UnityEngine;

public class EnemyBahemothBotScript : EnemyClassScript {
	
		#region Enemy Functions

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

		if (enemyPhysics.grounded) {
			amountToMove.y = 0;
		}

		currentSpeed = IncrementTowards(currentSpeed, targetSpeed, acceleration);

		// Horizontal speed is set outright each frame, while vertical speed carries over; the
		// per-second vector is scaled by frame time before moving.
		amountToMove.x = currentSpeed;
		// Fall speed builds from gravity each frame until the grounded check above clears it.
		amountToMove.y -= gravity * Time.deltaTime;
		enemyPhysics.Move(amountToMove * Time.deltaTime);

	}

	#endregion
}
