using UnityEngine;

public class EnemyDetectionScript : MonoBehaviour {

	EnemyFloaterBotScript enemyScript;

	private void Start() {
		// Needs an EnemyFloaterBotScript on the direct parent; the trigger handlers below would
		// fail without it.
		enemyScript = transform.parent.GetComponent<EnemyFloaterBotScript>();
	}

	private void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.tag == "PlayerClass") {
			// Seeing the player overrides any pit chase and retargets the floater at the player.
			enemyScript.pitInRange = false;
			enemyScript.playerInRange = true;
			enemyScript.enemyState = "Chase";
			enemyScript.target = other.transform;
		}
		
	}

	private void OnTriggerExit2D(Collider2D other) {
		
		if (other.gameObject.tag == "PlayerClass") {
			// Only the range flag is cleared; the chase keeps its target until the floater's chase
			// timer runs out.
			enemyScript.playerInRange = false;
		}
		
	}

}
