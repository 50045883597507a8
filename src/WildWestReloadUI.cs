using UnityEngine;

public class WildWestReloadUI : MonoBehaviour
{
    public PlayerControllerScript playerControllerScript;
    public Animator anim;
   

	// Use this for initialization
	void Start () {
		// This object must be a grandchild of the PlayerControllerScript object.
		playerControllerScript = transform.parent.parent.GetComponent<PlayerControllerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(playerControllerScript.facingRight)
        {

        }
	}
}
