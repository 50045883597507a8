/*
 * Each frame, shows GameManager.enemyPool as text on the child TextMesh cached at Start.
 */
using UnityEngine;

public class EnemyPoolScript : MonoBehaviour {

	private TextMesh textMesh;

	void Start () {
		textMesh = GetComponentInChildren<TextMesh> ();
	}
	
	void Update () {
		if (GameManager.isPaused) 
		{
			textMesh.text = GameManager.enemyPool.ToString ();
		} 
		else 
		{
			textMesh.text = GameManager.enemyPool.ToString();
		}

	}
}
