/*
 * Shows a rank-up overlay with a police badge and stars, pausing the game through
 * GameManager.isPaused until showTime seconds of unscaled time have passed. A separate warning
 * animation hides itself after a fixed 2.5 seconds. DisplayStars makes sure five star objects
 * exist under the badge, and Update then plays Activate on the first GameManager.enemyRank of them
 * each frame. Start caches the animators, so it must run before any Show or Hide call.
 */
using UnityEngine;

public class RankUpScreenScript : MonoBehaviour {
	public float showTime = 2.0f;
	/// <summary>
	/// Private and fixed, unlike showTime, which can be set in the Inspector.
	/// </summary>
	private float warningTime = 2.5f;
	public GUISkin customSkin;
	private bool showUI;
	
	public GameObject overlayScreen;
	private Animator overlayAnim;

	private float showTimer = 0.0f;

	private bool showWarning;
	private float warningTimer = 0.0f;
	
	// for rank screen 
	public GameObject policeBadge;
	private Animator policeBadgeAnim;

	private bool checkStars = false;
	
	// for police stars 
	public GameObject policeStars;
	private Animator policeStarsAnim;

	// for high rank 
	public GameObject policeWarning;
	public Animator policeWarningAnim;

	// Star Display
	public GameObject[] starInstances;
	
	// Use this for initialization
	void Start () 
	{
		overlayAnim = overlayScreen.GetComponent<Animator> ();

		policeBadgeAnim = policeBadge.GetComponent<Animator> ();
		policeStarsAnim = policeStars.GetComponent<Animator> ();
		policeWarningAnim = policeWarning.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (showUI) 
		{
			CalTimer();
		}
		if(showWarning)
		{
			CalWarningTimer ();
		}
		if (checkStars) 
		{
			for(int i =0; i < GameManager.enemyRank; i++)
			{
				if(i<= GameManager.enemyRank)
				{
					
					starInstances[i].GetComponent<Animator>().Play("Activate");
				}
			}
		}
	}
	
	void CalTimer()
	{
		// Unscaled time keeps the timer running even if the game's time scale is zero during the
		// pause.
		showTimer += Time.unscaledDeltaTime;
		if (showTimer > showTime) 
		{
			HideUI ();
			// Resetting after hiding lets the next ShowUI count from zero.
			showTimer = 0;
		}
	}

	void CalWarningTimer()
	{
		warningTimer += Time.unscaledDeltaTime;
		if (warningTimer > warningTime) 
		{
			HideWarning ();
			warningTimer = 0;
		}
	}
	public void ShowUI()
	{
		showUI = true;
		GameManager.isPaused = true;
		overlayAnim.Play ("ShowUI");

		policeBadgeAnim.Play ("ShowUI");
		policeStarsAnim.Play ("Show_star01");
		DisplayStars ();
	}
	
	public void HideUI()
	{
		showUI = false;
		GameManager.isPaused = false;
		overlayAnim.Play ("HideUI");

		policeBadgeAnim.Play ("HideUI");
		policeStarsAnim.Play ("Hide_star01");
		// Spawns a copy of the stars object at (2, 3) and destroys it after showTime seconds.
		Destroy(Instantiate(policeStars, new Vector2(2, 3), Quaternion.identity), showTime);
	}

	public void ShowWarning()
	{
		showWarning = true;
		policeWarningAnim.Play ("Alert");
	}
	
	public void HideWarning()
	{
		showWarning = false;
		policeWarningAnim.Play ("NoAlert");
	}

	public void DisplayStars()
	{
		// Stars are rebuilt only when fewer than five exist, so later showings reuse the same five
		// children.
		if (starInstances.Length < 5) 
		{
			starInstances = new GameObject[5];
			for(int i =0; i < 5; i++)
			{
				// Stars are spaced 0.26 apart, starting 0.52 left of the badge, giving x offsets
				// of -0.52, -0.26, 0, 0.26 and 0.52 at the badge's y and z.
				starInstances[i] = Instantiate(policeStars,new Vector3(-0.52f+policeBadge.transform.position.x+i*0.26f,policeBadge.transform.position.y,policeBadge.transform.position.z), Quaternion.identity) as GameObject;
				starInstances[i].transform.parent = policeBadge.transform;
			}
		}
		checkStars = true;	
	}
}
