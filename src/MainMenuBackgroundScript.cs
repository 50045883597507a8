/*
 * Each frame this moves a holder object toward one of two waypoints, flipping its x scale to face
 * the direction of travel. Within 0.5 units of the target it swaps the target between waypoints 0
 * and 1 and gives the player and enemy sprites randomly chosen animator controllers.
 */
using UnityEngine;

public class MainMenuBackgroundScript : MonoBehaviour {

	public RuntimeAnimatorController[] animList;
	public RuntimeAnimatorController[] enemyanimList;
	public Animator playerAnim;
	public Animator enemyHolderAnim;
	public Animator enemyAnim;
	public Transform placeHolder;
	public Transform[] waypoint;
	public float speed = 5.0f;
	private int index;
	private Vector2 dir;
	bool reachedDestination = false;

	// Use this for initialization
	void Start () {
		placeHolder = transform.FindChild("BackgroundStuff/MasterHolder");
		playerAnim = transform.FindChild("BackgroundStuff/MasterHolder/BobSpriteHolder").GetComponent<Animator>();
		enemyHolderAnim = transform.FindChild("BackgroundStuff/MasterHolder/EnemyHolder").GetComponent<Animator>();
		enemyAnim = transform.FindChild("BackgroundStuff/MasterHolder/EnemyHolder/EnemySpriteHolder").GetComponent<Animator>();
		playerAnim.Play("walking");
		enemyAnim.Play("Walking");
	}
	
	// Update is called once per frame
	void Update () {
		Move();
	}

	void ChangeDirection(){

		// Only indices 0 and 1 are toggled, so just the first two waypoints are used.
		if(index == 0 && reachedDestination){
			reachedDestination = false;
			index = 1;
		}
		else if(index == 1 && reachedDestination){
			reachedDestination = false;
			index = 0;
		}
		SwitchPlayer();
		SwitchEnemy();
	}

	float CheckDistance(){
		float distance = Vector2.Distance(waypoint[index].transform.position, placeHolder.transform.position);

		// Side effect: this refreshes dir and facing, which Move relies on before translating.
		CheckDirection();

		return distance;
	}

	void CheckDirection(){
		Vector3 tempPos;

		dir = (waypoint[index].transform.position - placeHolder.transform.position).normalized;

		if(dir.x > 0){
			tempPos = placeHolder.localScale;
			tempPos.x = 1;
			placeHolder.localScale = tempPos;
		}

		else{
			tempPos = placeHolder.localScale;
			tempPos.x = -1;
			placeHolder.localScale = tempPos;
		}
	}

	void SwitchPlayer(){
		int index = 0;
		int prevIndex = 0;

		do{
			prevIndex = index;
		// The int overload of Random.Range excludes the upper bound, so this picks from 1 to
		// Length-1 and never uses element 0.
		index = Random.Range(1, animList.Length);
		} while(index == prevIndex);
		playerAnim.runtimeAnimatorController = animList[index];
		playerAnim.Play("walking");

	}

	void SwitchEnemy(){

		int index = 0;
		int prevIndex = 0;

		do{
			prevIndex = index;
			index = Random.Range(1, enemyanimList.Length);
			// Indices 1–3 play the normal holder animation, 4 floater and 5 hopper. Any other
			// index leaves the holder's current state.
			switch(index){
			case (1): case (2): case (3):
				enemyHolderAnim.Play("NormalEnemy");
				break;
			case (4):
				enemyHolderAnim.Play("FloaterEnemy");
				break;
			case (5):
				enemyHolderAnim.Play("HopperEnemy");
				break;
			}
		} while(index == prevIndex);
		enemyAnim.runtimeAnimatorController = enemyanimList[index];
		enemyAnim.Play("Walking");
		
	}

	void Move(){
		if(CheckDistance() < 0.5f){
			reachedDestination = true;
			ChangeDirection();
		}
		// At the default speed 5 and 60 frames per second, each step is about 0.083 units, well
		// under the 0.5 arrival distance.
		placeHolder.transform.Translate(dir * speed * Time.deltaTime);
	}
}
