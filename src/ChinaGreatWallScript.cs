/*
 * A wall that plays Spawn on start and, after lifeTime of game time, turns off its gravity and
 * collider and plays Die. Destroy removes the object but is not called from this class.
 */
using UnityEngine;

public class ChinaGreatWallScript : MonoBehaviour {

	public float lifeSpanOfProjectile = 3f;
	private float lifeTime = 5f;
	private float lifeTimer;

	public Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.Play ("Spawn");
	}
	
	// Update is called once per frame
	void Update () {
		lifeTimer += Time.deltaTime * GameManager.timeScale;
		if (lifeTimer > lifeTime) {
			Die ();
		}
	}

	public void Die(){
		gameObject.rigidbody2D.gravityScale = 0;
		gameObject.collider2D.enabled = false;
		anim.Play ("Die");
	}

	public void Destroy(){
		Destroy (gameObject);
	}
}
