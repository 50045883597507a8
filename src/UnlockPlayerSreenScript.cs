/*
 * Shows an unlock panel for the current player character and pauses the game through
 * GameManager.isPaused. While the panel is shown and GameManager.isAlive is true, each frame
 * copies the player's animator controller onto the preview, plays idle, and fills the name and
 * description texts. After showTime seconds of unscaled time the panel hides itself. Start applies
 * the sorting settings to the three text meshes and fills the ten descriptions.
 */
using UnityEngine;

public class UnlockPlayerSreenScript : MonoBehaviour 
{
	public float showTime = 2.5f;
	public GUISkin customSkin;
	private bool showUI;

	public GameObject overlayScreen;
	private Animator overlayAnim;

	// for layer ordering
	public string SortingLayerName = "Default";
	public int SortingOrder = 0;

	// for unlock texts
	public TextMesh titleTMesh;
	public TextMesh bobNameTMesh;
	public TextMesh bobDescTMesh;
	private string[] bobDescText;

	private float showTimer = 0.0f;

	// for "unlock" character 
	public GameObject unlockedCharacterHolder;
	public Animator unlockedCharacterHolderAnim;
	public GameObject unlockedCharacterTexture;
	public Animator unlockedCharacterAnim;

	// Use this for initialization
	void Start () 
	{
		showUI = false;
		overlayAnim = overlayScreen.GetComponent<Animator> ();
		unlockedCharacterAnim = unlockedCharacterTexture.GetComponent<Animator> ();

		// for layer ordering
		titleTMesh.GetComponent<MeshRenderer> ().sortingLayerName = SortingLayerName;
		titleTMesh.GetComponent<MeshRenderer> ().sortingOrder = SortingOrder;
		bobNameTMesh.GetComponent<MeshRenderer> ().sortingLayerName = SortingLayerName;
		bobNameTMesh.GetComponent<MeshRenderer> ().sortingOrder = SortingOrder;
		bobDescTMesh.GetComponent<MeshRenderer> ().sortingLayerName = SortingLayerName;
		bobDescTMesh.GetComponent<MeshRenderer> ().sortingOrder = SortingOrder;

		// for unlock bob descs
		bobDescText = new string[10];
		bobDescText [0] = "Pirate";
		bobDescText [1] = "Ninja";
		bobDescText [2] = "I’m Not Hang Tuah";
		bobDescText [3] = "Ching Chong Ling Long Ting Tong";
		bobDescText [4] = "Step Aside, Pardnerrrr";
		bobDescText [5] = "I’ve gotta Big Gun";
		bobDescText [6] = "Explosions, EVERYWHERE!!!";
		bobDescText [7] = "Stay Out of Trouble";
		bobDescText [8] = "Not Good at Catching";
		bobDescText [9] = "All Hail, God KROLL!!" ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The timer advances only while GameManager.isAlive is true, and HideUI also requires it.
		if (showUI && GameManager.isAlive) 
		{
			CalTimer();
			// The controller is copied every frame, so the preview plays the current player's
			// animations.
			unlockedCharacterAnim.runtimeAnimatorController = PlayerControllerScript.player.GetComponent<Animator>().runtimeAnimatorController;
			unlockedCharacterAnim.Play("idle");

			bobNameTMesh.text = GameManager.playerType.ToString() + "Bob";
			// For example, a playerClass of 3 selects entry 2.
			bobDescTMesh.text = bobDescText[(int)PlayerControllerScript.playerClass - 1];
		}
	}

	void CalTimer()
	{
		showTimer += Time.unscaledDeltaTime;
		if (showTimer > showTime) 
		{
			HideUI();
			showTimer = 0;
		}
	}

	public void ShowUI()
	{
		if (GameManager.isAlive) 
		{
			GameManager.isPaused = true;
			showUI = true;
			overlayAnim.Play ("ShowUI");
			unlockedCharacterHolderAnim.Play ("ShowUI");
		}
	}
	
	public void HideUI()
	{
		if (GameManager.isAlive) 
		{
			GameManager.isPaused = false;
			showUI = false;
			overlayAnim.Play ("HideUI");
			unlockedCharacterHolderAnim.Play ("HideUI");
		}
	}

}
