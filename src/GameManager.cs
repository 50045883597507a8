/*
 * Runs one play session: each frame Update applies pause and slow motion, advances the tutorial
 * script or the timed enemy spawning, ticks the special-attack cooldown, and after death saves
 * progress once and waits for a replay or exit button. Saved data lives in PlayerPrefs: a running
 * score total per difficulty, the highest unlocked level, and a five-slot leaderboard per
 * difficulty. Start must call ResetGame before CheckLevel and SpawnPlayerController, because
 * ResetGame reloads saved totals and unlock tiers that later steps read. OnGUI draws the HUD,
 * debug buttons, the end screen, and the name entry that feeds SetHighScore. Many flags are public
 * statics shared across the scene, so ResetGame clears them on every load.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Only MATRIX gets special handling in this class, where it halves Time.timeScale in Update;
	/// NORMAL is the value ResetGame restores.
	/// </summary>
	public enum EVENT_TYPE
	{
		NORMAL,
		MATRIX,
		EXPLOSION,
		TOTAL
	}

	/// <summary>
	/// The order matters: the int value (TUTORIAL 0 up to HARD 3) is compared with the
	/// "UnlockedLevel" pref, and the name from ToString builds pref keys such as "TOTALSCORESEASY".
	/// </summary>
	public enum GAME_LEVEL
	{
		TUTORIAL,
		EASY,
		NORMAL,
		HARD,
		TOTAL
	}

	/// <summary>
	/// Static copy of the inspector debug flag, set in Start.
	/// </summary>
	public static bool pDebug;

	public bool debug;
	public GAME_LEVEL gameLevel = GAME_LEVEL.EASY;
	/// <summary>
	/// Static, so it keeps its value across scene reloads until ResetGame sets it back to NORMAL.
	/// </summary>
	public static EVENT_TYPE gameEvent = EVENT_TYPE.NORMAL;
	public static bool presentationMode;

	/// <summary>
	/// Tutorial state: tutorialStage (0 to 3) selects the lesson, taskDone is the step within it,
	/// and tutorialTimer counts only while enableCalTutorialTimer is true.
	/// </summary>
	private TextMesh tutorialMsgText;
	private string tutorialMsg = "Hello Player";
	private bool enableCalTutorialTimer;
	private float tutorialTimer;
	private bool tutorialFinised;
	/// <summary>
	/// Reset to 0 at the end of each tutorial stage, so every stage starts its step list again from
	/// the beginning.
	/// </summary>
	private int taskDone;
	/// <summary>
	/// Counts frames with input, not distinct presses: a held direction raises it every frame, so
	/// "&gt; 1" needs input on at least two frames.
	/// </summary>
	private int pressedCount;
	private bool movedLeft;
	private bool movedRight;
	private bool jumped;
	private bool attacked;
	private bool specialed;
	/// <summary>
	/// Gates only the spawning half of CheckSpawning; the tutorial turns it on in stage 2 and off
	/// again when training ends.
	/// </summary>
	private bool enableSpawn = true;
	/// <summary>
	/// Ensures the tutorial activates the portal only once, even though its step runs again in a
	/// later stage.
	/// </summary>
	private bool enablePortal;
	private int tutorialStage;

	public GameObject allEnemyList;
	public GameObject allEnergyOrbList;
	public GameObject allBulletList;

	public GameObject portal;
	public GameObject player;
	public GameObject[] enemy;
	public GameObject trap;
	public Sprite energyOrbPanel;
	public Transform[] enemySpawnPoint;

	/// <summary>
	/// Transform of the player instance created by SpawnPlayerController; the tutorial and
	/// presentation keys reach the player through it.
	/// </summary>
	[HideInInspector]
	public Transform PlayerInstance;
	[HideInInspector]
	public static string playerType;
	public GUISkin customGUI;

	/// <summary>
	/// Seconds of play, raised only while gameStarted and not paused; CheckSpawning reads it to
	/// schedule rank rises at 20, 40, 60 and 80 seconds.
	/// </summary>
	[HideInInspector]
	public float gameTimer;

	public static bool gameStarted = false;
	public static bool isPaused = false;

	/// <summary>
	/// gameScore counts this run only. totalGameScore starts as the sum of all three saved
	/// difficulty totals, and currentGameScore starts as the saved total of this difficulty.
	/// AddScore raises all three together.
	/// </summary>
	public int gameScore = 0;
	private int totalGameScore = 0;
	private int currentGameScore = 0;
	public int playerTotalKills = 0;

	public static int energyOrb = 0;

	/// <summary>
	/// Points still needed for the next unlock, computed once after death and shown on the end
	/// screen.
	/// </summary>
	private int amountToUnlockNext = 0;
	/// <summary>
	/// CheckUnlockPlayer stops raising playerCapped once it reaches this value, so with the default
	/// 7 the tiers beyond 7 are never reached.
	/// </summary>
	public int maxCapped = 7;
	/// <summary>
	/// Entries 0 to 6 are thresholds on totalGameScore for tiers 3 to 9; entry 7 is checked against
	/// currentGameScore for tier 10.
	/// </summary>
	private int[] scoreToUnlockList;

	private bool savePrefs = false;

	private bool playerSpawned;
	/// <summary>
	/// Unlock tier, starting at 2. Each threshold in scoreToUnlockList moves it up by one.
	/// </summary>
	[HideInInspector]
	public int playerCapped = 2;
	[HideInInspector]
	public bool showPlayerUnlocked = false;
	/// <summary>
	/// Snapshot of playerCapped. During a game, a difference from playerCapped is what triggers the
	/// unlock popup in CheckDisplayUnlockPlayer.
	/// </summary>
	[HideInInspector]
	public int currentplayerCapped;

	/// <summary>
	/// Counter raised by AddEnemyPool but capped at the current threshold
	/// enemyPoolList[spawnedBahemoth], so it cannot skip past a threshold. CheckSpawnBahemoth
	/// spawns enemy index 5 each time a threshold is reached.
	/// </summary>
	public static int enemyPool = 0;
	private int[] enemyPoolList;
	private bool enableSpawnEnemy;
	/// <summary>
	/// Static rank, raised over time by CheckSpawning up to policeRankCap. Each rise adds to the
	/// burst size and to the range of special enemy types.
	/// </summary>
	public static int enemyRank = 0;
	/// <summary>
	/// With the default 3, the rank rises at 60 and 80 seconds in CheckSpawning never run, because
	/// they need enemyRank to be 3 or 4 while still below this cap.
	/// </summary>
	public int policeRankCap = 3;
	/// <summary>
	/// Upper bound of the special enemy index: Random.Range(1, spawnEnemyType + 1) on ints picks
	/// from 1 to spawnEnemyType inclusive.
	/// </summary>
	public int spawnEnemyType = 0;
	public int spawnedBahemoth = 0;
	private bool enableSpecialSpawn;

	/// <summary>
	/// The spawn cycle works in two phases. enemySpawnTimer counts up to enemySpawnTime and then
	/// sets enableSpawnEnemy. SpawnPattern then releases randomSpawnAmount enemies, one every
	/// enemySpawnDelayTime, and afterwards picks the next burst size from 1 to enemySpawnAmount.
	/// </summary>
	private float enemySpawnTimer = 0f;
	private float enemySpawnTime = 2f;
	private float enemySpawnTimeChange = 1f;
	private float enemySpawnDelayTimer = 0f;
	private float enemySpawnDelayTime = 0.3f;
	private int enemySpawnAmount = 1;
	private int enemySpawned = 0;
	private int randomSpawnAmount = 1;

	/// <summary>
	/// Advanced by unscaled Time.deltaTime, so it slows down during MATRIX while the spawn timers
	/// do not.
	/// </summary>
	private float bahemothSpawnTimer = 0f;
	public float bahemothSpawnTime = 15f;

	/// <summary>
	/// Static ability switches. The tutorial turns them off and back on step by step; CheckLevel
	/// sets all of them to true for the other levels.
	/// </summary>
	public static bool enableMove = true;
	public static bool enableJump = true;
	public static bool enableAttack = true;
	public static bool enableSpecialAttack = true;

	/// <summary>
	/// While this is false, Update runs CalSpecialAttTime. That sets it back to true once
	/// specialAttCoolDownTime seconds of scaled time have passed.
	/// </summary>
	[HideInInspector]
	public bool enableSpecialAtt = true;
	[HideInInspector]
	public bool specialAttInUse;
	private float specialAttCoolDownTimer;
	public float specialAttCoolDownTime = 15f;

	/// <summary>
	/// When this turns false, Update saves progress once and starts watching the replay and exit
	/// buttons, and OnGUI switches to the end or high-score screen.
	/// </summary>
	public static bool isAlive = true;
	public GameObject allUI;
	private Animator overlayScreen;

	/// <summary>
	/// Compensates for slow motion. During MATRIX, Time.timeScale is 0.5 and this is 2, so timers
	/// that multiply deltaTime by it keep real-time pace. At 60 fps, deltaTime is about 0.0083,
	/// times 2 gives 0.0167, the same as at normal speed.
	/// </summary>
	public static float timeScale = 1f;

	/// <summary>
	/// True while the name-entry screen is up. It also holds back the save in Update until a name
	/// has been entered.
	/// </summary>
	private bool showHighscore = false;
	/// <summary>
	/// storeName is the live text-field buffer; playerName takes its value only when Enter confirms
	/// a non-empty name.
	/// </summary>
	private string storeName = string.Empty;
	private string playerName = string.Empty;
	private string typeMsg = "Type Your Name Here";
	private string errorMsg;

	public Sprite highScorePanel01;
	public Sprite highScorePanel02;
	public Sprite endScreenPanel01;
	public Sprite endScreenPanel02;
	public Sprite endScreenPanel03;

	private void Start ()
	{
		pDebug = debug;
		SoundManagerScript.instance.PlayBGM (AudioClipID.BGM);
		// Cached once; OnGUI plays its "ShowUI" state on every GUI call after death.
		overlayScreen = allUI.transform.FindChild ("Overlay").GetComponent<Animator> ();
		// ResetGame runs first because it clears the static flags left over from a previous load
		// and reads the saved totals that set the unlock tier.
		ResetGame ();
		CheckLevel ();
		// Does nothing if a player already exists, because of the playerSpawned guard.
		SpawnPlayerController ();
	}

	private void Update ()
	{
		// When paused, the else branch forces Time.timeScale to 0. Unpausing restores it on the
		// next frame through the MATRIX check.
		if (!isPaused) {
			if (gameEvent == GameManager.EVENT_TYPE.MATRIX) {
				timeScale = 2f;
				Time.timeScale = 0.5f;
			} else {
				timeScale = 1f;
				Time.timeScale = 1f;
			}
			if (gameLevel == GAME_LEVEL.TUTORIAL) {
				CheckTutorialSequence ();
			}
			if (presentationMode) {
				// Key 0 maps to character 10 and stops the loop; keys 1 to 9 map to characters 1
				// to 9. The a = 0 pass checks Alpha0 before Alpha0 + a, so key 0 never calls
				// ChangeCharacter(0).
				for(int a = 0; a < 10; a++){
					if(Input.GetKeyDown(KeyCode.Alpha0)){
						PlayerInstance.GetComponent<PlayerControllerScript>().ChangeCharacter(10);
						break;
					}
					if(Input.GetKeyDown(KeyCode.Alpha0 + a)){
						PlayerInstance.GetComponent<PlayerControllerScript>().ChangeCharacter(a);
					}
				}
			}
			if (gameStarted) {
				CheckSpawning ();
				CheckSpawnBahemoth ();
				gameTimer += Time.deltaTime;
			}

			if (!enableSpecialAtt) {
				CalSpecialAttTime ();
			}
			// While the name entry is open, this block waits. After the name is confirmed,
			// showHighscore becomes false and the save runs here.
			if (!isAlive && !showHighscore) {
				// savePrefs latches after the first frame, so this run's score is added to the
				// saved total only once per death.
				if (!savePrefs) {
					savePrefs = true;
					SaveAllPrefs ();
					CheckAmountToUnlockNext ();
				}
				// Reloads the current scene. ResetGame then clears the statics that survived the
				// reload.
				if (Input.GetButtonDown ("Replay")) {
					Application.LoadLevel (Application.loadedLevel);
				} else if (Input.GetButtonDown ("Exit")) {
					Application.LoadLevel ("MainMenu");
				}
			}
		} else {
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Static fields are not reset when a scene reloads, so this puts every run back to its
	/// starting values before saved data is read.
	/// </summary>
	private void ResetGame ()
	{
		gameEvent = GameManager.EVENT_TYPE.NORMAL;
		gameTimer = 0f;
		energyOrb = 0;
		timeScale = 1f;
		enemySpawnTimer = 0f;
		enemyRank = 0;
		spawnEnemyType = 0;
		gameScore = 0;
		totalGameScore = 0;
		playerTotalKills = 0;
		enemySpawnAmount = 1;
		playerCapped = 2;
		isAlive = true;
		gameStarted = false;
		savePrefs = false;
		showHighscore = false;
		playerSpawned = false;
		enableSpecialAtt = true;
		specialAttInUse = false;
		enableSpecialSpawn = false;

		enemyPool = 0;
		// Bahemoth thresholds on enemyPool. Five spawns happen at 15, 30, 45, 60 and 75; after
		// that, spawnedBahemoth is 5, the threshold is 99, and a timer takes over.
		enemyPoolList = new int[6];
		enemyPoolList [0] = 15;
		enemyPoolList [1] = 30;
		enemyPoolList [2] = 45;
		enemyPoolList [3] = 60;
		enemyPoolList [4] = 75;
		enemyPoolList [5] = 99;

		scoreToUnlockList = new int[8];
		scoreToUnlockList [0] = 5;
		scoreToUnlockList [1] = 15;
		scoreToUnlockList [2] = 25;
		scoreToUnlockList [3] = 35;
		scoreToUnlockList [4] = 60;
		scoreToUnlockList [5] = 85;
		scoreToUnlockList [6] = 110;
		// Unlike the other entries, this one is compared with the score of the current difficulty,
		// not the combined total.
		scoreToUnlockList [7] = 50;

		// Must come last: it overwrites the zeroed score totals with saved values and then
		// recalculates the unlock tier.
		CheckSavedData ();
	}

	private void CheckLevel ()
	{
		if (gameLevel != GAME_LEVEL.TUTORIAL) {
			enableSpawn = true;
			enableMove = true;
			enableJump = true;
			enableAttack = true;
			enableSpecialAttack = true;
		} else {
			// Requires a scene object named "TutorialMsg" with a TextMesh; CheckTutorialSequence
			// writes to it every frame.
			tutorialMsgText = GameObject.Find ("TutorialMsg").GetComponent<TextMesh> ();
			enableSpawn = false;
			enableMove = false;
			enableJump = false;
			enableAttack = false;
			enableSpecialAttack = false;
			portal.SetActive (false);
			tutorialStage = 0;
		}
	}

	/// <summary>
	/// Tutorial state machine, run every frame. The else-if chains let only one step advance per
	/// frame. Timed steps wait for tutorialTimer to pass a threshold and reset it to 0. Input steps
	/// wait on flags and keep the timer stopped. Each stage ends by disabling abilities and moving
	/// to the next stage. The final step unlocks the next level and loads level selection.
	/// </summary>
	private void CheckTutorialSequence ()
	{
		if (enableCalTutorialTimer) {
			tutorialTimer += Time.deltaTime;
		}
		if (tutorialStage == 0) {
			//Walk Tutorial;
			if (taskDone == 0) {
				// Step 0 of each stage starts the timer; later steps turn it off while waiting for
				// player input.
				enableCalTutorialTimer = true;
			}
			if ((tutorialTimer > 1f) && taskDone == 0) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Hello Player";
			} else if ((tutorialTimer > 2f) && taskDone == 1) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Let's begin our basic \n Paradoxing Training";
			} else if ((tutorialTimer > 2f) && taskDone == 2) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Press A and D to walk";
			} else if ((tutorialTimer > 1f) && taskDone == 3) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Beware the hole \n at the right";
				// Movement is allowed only from this step on. The timer stops, so the next step
				// depends only on the input flags.
				enableMove = true;
				enableCalTutorialTimer = false;
			} else if (movedRight && movedLeft && taskDone == 4 && pressedCount > 1) {
				tutorialTimer = 0f;
				enableCalTutorialTimer = true;
				taskDone++;
			} else if ((tutorialTimer > 0.5f) && taskDone == 5) {
				tutorialTimer = 0f;
				pressedCount = 0;
				taskDone = 0;
				tutorialStage = 1;
				enableMove = false;
				enableJump = false;
				enableAttack = false;
				enableSpecialAttack = false;
				enableCalTutorialTimer = false;
				Debug.Log ("Done");
			}
			if (enableMove) {
				// GetAxis is nonzero every frame a direction is held, so pressedCount keeps rising
				// while a key is down.
				if (Input.GetButtonDown ("Horizontal") || Input.GetAxis ("Horizontal") != 0) {
					if (Input.GetAxis ("Horizontal") > 0 && !movedRight) {
						movedRight = true;
					}
					if (Input.GetAxis ("Horizontal") < 0 && !movedLeft) {
						movedLeft = true;
					}
					pressedCount += 1;
				}
			}
		} else if (tutorialStage == 1) {
			//Jump Tutorial
			if (taskDone == 0) {
				enableCalTutorialTimer = true;
			}
			if ((tutorialTimer > 1f) && taskDone == 0) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Impressive";
			} else if ((tutorialTimer > 2f) && taskDone == 1) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Now lets see \n if you can Jump";
			} else if ((tutorialTimer > 2f) && taskDone == 2) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Press W or Space \n to Jump";
				enableMove = true;
				enableJump = true;
				enableCalTutorialTimer = false;
			} else if (jumped && taskDone == 3 && pressedCount > 1) {
				// The timer was reset to 0 and stopped two steps earlier, so the 1-second wait in
				// the next step counts from this moment.
				enableCalTutorialTimer = true;
				taskDone++;
			} else if ((tutorialTimer > 1f) && taskDone == 4) {
				tutorialTimer = 0f;
				pressedCount = 0;
				taskDone = 0;
				tutorialStage = 2;
				enableMove = false;
				enableJump = false;
				enableAttack = false;
				enableSpecialAttack = false;
				enableCalTutorialTimer = false;
				Debug.Log ("Done");
			}
			if (enableJump) {
				if (Input.GetButtonDown ("Jump")) {
					jumped = true;
					pressedCount += 1;
				}
			}
		} else if (tutorialStage == 2) {
			//Potal Spawn
			if (taskDone == 0) {
				enableCalTutorialTimer = true;
			}
			if ((tutorialTimer > 1f) && taskDone == 0) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Nice Flips";
			} else if ((tutorialTimer > 2f) && taskDone == 1) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "You definitely didn’t \n skip leg day";
			} else if ((tutorialTimer > 2f) && taskDone == 2) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "You see that portal";
				// Moves the player's first child back to the world origin before the portal
				// appears.
				PlayerInstance.transform.GetChild (0).transform.position = Vector2.zero;
				if (!enablePortal) {
					enablePortal = true;
					portal.transform.position = new Vector2 (2f, -0.7f);
					portal.SetActive (true);
				}
			} else if ((tutorialTimer > 2f) && taskDone == 3) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Enter It";
				enableMove = true;
				enableJump = true;
			} else if ((gameScore != 0) && taskDone == 4) {
				enablePortal = false;
				portal.SetActive (false);
				enableSpawn = true;
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Uh oh, the Time Police \n are after you";
			} else if ((tutorialTimer > 2f) && taskDone == 5) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Who told you \n to create a Paradox";
			} else if ((tutorialTimer > 2f) && taskDone == 6) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Oops XP";
			} else if ((tutorialTimer > 2f) && taskDone == 7) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Don’t Touch them \n or you will be \n detained!";
			} else if ((tutorialTimer > 5f) && taskDone == 8) {
				tutorialTimer = 0f;
				pressedCount = 0;
				taskDone = 0;
				tutorialStage = 3;
				Debug.Log ("Done");
			}
		} else if (tutorialStage == 3) {
			//Attack Tutorial
			if (taskDone == 0) {
				enableCalTutorialTimer = true;
			}
			if ((tutorialTimer > 1f) && taskDone == 0) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Oh yeah";
			} else if ((tutorialTimer > 2f) && taskDone == 1) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "You can use\n J to attack";
				enableAttack = true;
				enableSpecialAttack = true;
			} else if ((tutorialTimer > 2f) && taskDone == 2) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "And use K to do a \n special attack";
			} else if ((tutorialTimer > 2f) && taskDone == 3) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Enter more Portals \n and Unlock cool stuff";
				// enablePortal was cleared in stage 2, so this turns the portal back on once at
				// its last position.
				if (!enablePortal) {
					enablePortal = true;
					portal.SetActive (true);
				}
			} else if ((gameScore > 4) && attacked && taskDone == 4) {
				tutorialTimer = 0f;
				pressedCount = 0;
				taskDone++;
				enableSpawn = false;
				enableMove = false;
				enableJump = false;
				enableAttack = false;
				enableSpecialAttack = false;
				tutorialFinised = true;
				Debug.Log ("Finish");
			} else if ((tutorialTimer > 2f) && tutorialFinised && taskDone == 5) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Congratulations";
			} else if ((tutorialTimer > 2f) && taskDone == 6) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "You have completed \n the Training";
			} else if ((tutorialTimer > 2f) && taskDone == 7) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = "Happy Paradoxing";
			} else if ((tutorialTimer > 2f) && taskDone == 8) {
				tutorialTimer = 0f;
				taskDone++;
				tutorialMsg = string.Empty;

				// Unlocks EASY when the tutorial is the highest unlocked level, before loading the
				// selection scene.
				CheckUnlockedLevel ();
				Application.LoadLevel ("LevelSelection");
			}
			// Attack presses count only while both flags are true, so a press during the special
			// cooldown is not recorded.
			if (enableAttack && enableSpecialAtt) {
				if (Input.GetButtonDown ("Attack")) {
					attacked = true;
				}
				if (Input.GetButtonDown ("Special")) {
					specialed = true;
				}
			}

		}
		tutorialMsgText.text = tutorialMsg;
	}

	/// <summary>
	/// The rank schedule runs first, moving at most one rank per frame. The first call goes
	/// straight to rank 1 with the alert. After 20 seconds: rank 2, special spawns on, burst size
	/// up to 2, special types 1 to 1, gap 3 s. After 40 seconds: rank 3, up to 3 per burst, types 1
	/// to 2, gap 4 s.
	/// </summary>
	private void CheckSpawning ()
	{
		if (enemyRank < policeRankCap) {
			if (enemyRank == 0) {
				enemyRank += 1;
				if (isAlive) {
					// The rank panel is shown only while the player is alive, but the alert
					// animation and sound play either way.
					allUI.GetComponent<RankUpScreenScript> ().ShowUI ();
				}
				allUI.GetComponent<RankUpScreenScript> ().policeWarningAnim.StopPlayback ();
				allUI.GetComponent<RankUpScreenScript> ().policeWarningAnim.Play ("StartAlert");
				SoundManagerScript.instance.PlaySFX (AudioClipID.SFX_POLICERANK);
			} else if ((gameTimer > 20) && (enemyRank == 1)) {
				enableSpecialSpawn = true;
				enemyRank += 1;
				enemySpawnAmount += 1;
				spawnEnemyType += 1;
				enemySpawnTime = 3.0f;
				allUI.GetComponent<RankUpScreenScript> ().ShowWarning ();
				SoundManagerScript.instance.PlaySFX (AudioClipID.SFX_POLICERANK);
			} else if ((gameTimer > 40) && (enemyRank == 2)) {
				enemyRank += 1;
				enemySpawnAmount += 1;
				spawnEnemyType += 1;
				enemySpawnTime = 4.0f;
				allUI.GetComponent<RankUpScreenScript> ().ShowWarning ();
				SoundManagerScript.instance.PlaySFX (AudioClipID.SFX_POLICERANK);
			} else if ((gameTimer > 60) && (enemyRank == 3)) {
				enemyRank += 1;
				spawnEnemyType += 1;
				enemySpawnAmount += 1;
				enemySpawnTime = 4.5f;
				allUI.GetComponent<RankUpScreenScript> ().ShowWarning ();
				SoundManagerScript.instance.PlaySFX (AudioClipID.SFX_POLICERANK);
			} else if ((gameTimer > 80) && (enemyRank == 4)) {
				enemyRank += 1;
				spawnEnemyType += 1;
				enemySpawnAmount += 1;
				allUI.GetComponent<RankUpScreenScript> ().ShowWarning ();
				SoundManagerScript.instance.PlaySFX (AudioClipID.SFX_POLICERANK);
			} 

		}
		// Each frame does one of two things: it either advances the current burst or counts toward
		// the next one, never both.
		if (enableSpawn) {
			if (enableSpawnEnemy) {
				SpawnPattern (randomSpawnAmount);
			} else {
				CalSpawnTimer ();
			}
		}
	}

	/// <summary>
	/// Each pass of the loop can raise the tier by at most one step, so looping 8 times lets
	/// several tiers unlock in one call. Example: totalGameScore 30 from tier 2 passes 5, 15 and 25
	/// to reach tier 5, then stops at the 35 threshold.
	/// </summary>
	public void CheckUnlockPlayer ()
	{
		for (int a = 0; a < scoreToUnlockList.Length; a++) {
			if (playerCapped < maxCapped) {
				if (totalGameScore >= scoreToUnlockList [0] && playerCapped == 2) {
					playerCapped = 3;
				} else if (totalGameScore >= scoreToUnlockList [1] && playerCapped == 3) {
					playerCapped = 4;
				} else if (totalGameScore >= scoreToUnlockList [2] && playerCapped == 4) {
					playerCapped = 5;
				} else if (totalGameScore >= scoreToUnlockList [3] && playerCapped == 5) {
					playerCapped = 6;
				} else if (totalGameScore >= scoreToUnlockList [4] && playerCapped == 6) {
					playerCapped = 7;
				} else if (totalGameScore >= scoreToUnlockList [5] && playerCapped == 7) {
					playerCapped = 8;
				} else if (totalGameScore >= scoreToUnlockList [6] && playerCapped == 8) {
					playerCapped = 9;
				} else if (currentGameScore >= scoreToUnlockList [7] && playerCapped == 9) {
					int easyScore = PlayerPrefs.GetInt ("TOTALSCORESEASY");
					int normalScore = PlayerPrefs.GetInt ("TOTALSCORESNORMAL");
					int hardScore = PlayerPrefs.GetInt ("TOTALSCORESHARD");
					if (gameLevel == GAME_LEVEL.EASY) {
						if ((currentGameScore >= 50) && (normalScore >= 50) && (hardScore >= 50)) {
							playerCapped = 10;
							Debug.Log (easyScore);
						}
					} else if (gameLevel == GAME_LEVEL.NORMAL) {
						if ((currentGameScore >= 50) && (easyScore >= 50) && (hardScore >= 50)) {
							playerCapped = 10;
							Debug.Log (normalScore);
						}
					} else if (gameLevel == GAME_LEVEL.HARD) {
						if ((currentGameScore >= 50) && (normalScore >= 50) && (easyScore >= 50)) {
							playerCapped = 10;
							Debug.Log (hardScore);
						}
					}
				}
			}
		}
		// Before the game starts, the snapshot follows the tier, so unlocks that come from saved
		// data never trigger the popup.
		if (!gameStarted) {
			currentplayerCapped = playerCapped;
		}
		CheckDisplayUnlockPlayer ();
	}

	private void CheckAmountToUnlockNext ()
	{
		// Example: snapshot tier 4 gives index 2, so the amount is 25 minus totalGameScore. From
		// tier maxCapped - 1 (6 by default) and up, the amount shown is 0.
		int val = currentplayerCapped - 2; //player start from 2 when unlocking next player
		if (currentplayerCapped < maxCapped - 1) {
			amountToUnlockNext = scoreToUnlockList [val] - totalGameScore;
		} else {
			amountToUnlockNext = 0;
		}
	}

	public void CheckDisplayUnlockPlayer ()
	{
		if (gameStarted) {
			// Fires once per change because the snapshot is updated at the same time the popup is
			// shown.
			if (currentplayerCapped != playerCapped) {
				currentplayerCapped = playerCapped;
				showPlayerUnlocked = true;
				allUI.GetComponent<UnlockPlayerSreenScript> ().ShowUI ();
			}
		}
	}

	/// <summary>
	/// Only the branch that matches spawnedBahemoth can run. Each of the first five crossings
	/// spawns enemy index 5 and moves to the next threshold. Once the count is 5 and the pool
	/// reaches 99, CalBahemothTimer spawns one every bahemothSpawnTime seconds.
	/// </summary>
	public void CheckSpawnBahemoth ()
	{
		if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 0) {
			spawnedBahemoth += 1;
			SpawnEnemy (5);
		} else if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 1) {
			spawnedBahemoth += 1;
			SpawnEnemy (5);
		} else if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 2) {
			spawnedBahemoth += 1;
			SpawnEnemy (5);
		} else if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 3) {
			spawnedBahemoth += 1;
			SpawnEnemy (5);
		} else if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 4) {
			spawnedBahemoth += 1;
			SpawnEnemy (5);
		} else if (enemyPool >= enemyPoolList [spawnedBahemoth] && spawnedBahemoth == 5) {
			CalBahemothTimer ();
		}
	}

	public void AddScore ()
	{
		gameScore += 1;
		totalGameScore += 1;
		currentGameScore += 1;
	}

	public void AddEnergyOrb ()
	{
		energyOrb += 1;
	}

	public void AddEnemyPool ()
	{
		// Without this cap, the pool could pass several thresholds while only one spawn happens
		// per check.
		if (enemyPool < enemyPoolList [spawnedBahemoth]) {
			enemyPool += 1;
		}
	}

	private void SpawnPlayerController ()
	{
		if (!playerSpawned) {
			playerSpawned = true;
			// Created at the origin. The new controller gets this manager, and the shared bullet
			// container is given to the controller class.
			PlayerInstance = ((GameObject)Instantiate (player, Vector3.zero, Quaternion.identity)).transform;
			PlayerInstance.GetComponent<PlayerControllerScript> ().gameManager = GetComponent<GameManager> ();
			PlayerControllerScript.bulletList = allBulletList;
		}
	}

	/// <summary>
	/// Int Random.Range excludes its upper bound, so every spawn point can be picked. At least one
	/// spawn point must be assigned.
	/// </summary>
	private Transform SpawnPoint ()
	{
		if (enemySpawnPoint.Length > 1) {
			return enemySpawnPoint [Random.Range (0, enemySpawnPoint.Length)];
		}
		return enemySpawnPoint [0];
	}

	/// <summary>
	/// Called every frame while a burst is active. Example with 2 enemies and a 0.3 s delay:
	/// enemies spawn at 0.3 s and 0.6 s. At 0.9 s the burst ends, the next size is drawn from 1 to
	/// enemySpawnAmount, and at rank 2 or higher one special enemy is added.
	/// </summary>
	private void SpawnPattern (int totalSpawnAmount)
	{
		enemySpawnDelayTimer += (Time.deltaTime * timeScale);
		if (enemySpawnDelayTimer > enemySpawnDelayTime) {
			enemySpawnDelayTimer = 0f;
			if (enemySpawned < totalSpawnAmount) {
				enemySpawned += 1;
				SpawnEnemy (0);
			} else {
				enemySpawned = 0;
				enableSpawnEnemy = false;
				randomSpawnAmount = Random.Range (1, enemySpawnAmount + 1);
				// At rank 5 each burst picks a random gap from 3.5 to 4 seconds; below that, the
				// gap stays as set by the last rank rise.
				if (enemyRank == 5) {
					enemySpawnTime = Random.Range (3.5f, 4);
				}
				if (enableSpecialSpawn) {
					SpawnEnemy (Random.Range (1, spawnEnemyType+1));
				}
			}
		}
	}

	public void SpawnEnemy (int enemyType)
	{
		Transform newEnemy = ((GameObject)Instantiate (enemy [enemyType], SpawnPoint ().position, Quaternion.identity)).transform;
		newEnemy.GetComponent<EnemyClassScript> ().gameManager = GetComponent<GameManager> ();
		// Random values 51 to 99 pass this check, so about 49 in 100 enemies start facing left;
		// the rest keep the prefab's direction.
		if (Random.Range (0, 100) > 50) {
			newEnemy.GetComponent<EnemyClassScript> ().moveRight = false;
			newEnemy.GetComponent<EnemyClassScript> ().facingRight = false;
		}
		// Parented under allEnemyList so all enemies share one container.
		newEnemy.parent = allEnemyList.transform;
	}

	private void CalSpawnTimer ()
	{
		// Scaled by timeScale so the gap between bursts stays in real seconds during MATRIX.
		enemySpawnTimer += ((Time.deltaTime * enemySpawnTimeChange) * timeScale);
		if (enemySpawnTimer > enemySpawnTime) {
			enemySpawnTimer = 0f;
			enableSpawnEnemy = true;
		}
	}

	private void CalBahemothTimer ()
	{
		bahemothSpawnTimer += (Time.deltaTime);
		if (bahemothSpawnTimer > bahemothSpawnTime) {
			bahemothSpawnTimer = 0f;
			SpawnEnemy (5);
		}
	}

	private void CalSpecialAttTime ()
	{
		specialAttCoolDownTimer += (Time.deltaTime * timeScale);
		if (specialAttCoolDownTimer > specialAttCoolDownTime) {
			specialAttCoolDownTimer = 0f;
			enableSpecialAtt = true;
			specialAttInUse = false;
		}
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a difficulty that was never played adds
	/// nothing to the sum. The tutorial ignores saved scores, which keeps its unlock tier at 2.
	/// </summary>
	private void CheckSavedData ()
	{
		if (gameLevel != GAME_LEVEL.TUTORIAL) {
			if (PlayerPrefs.HasKey ("TOTALSCORESEASY") || PlayerPrefs.HasKey ("TOTALSCORESNORMAL") || PlayerPrefs.HasKey ("TOTALSCORESHARD")) {
				totalGameScore = PlayerPrefs.GetInt ("TOTALSCORESEASY") + PlayerPrefs.GetInt ("TOTALSCORESNORMAL") + PlayerPrefs.GetInt ("TOTALSCORESHARD");
				// Reads this difficulty's saved total through the enum name, for example
				// "TOTALSCORESHARD".
				currentGameScore = PlayerPrefs.GetInt ("TOTALSCORES" + gameLevel.ToString ());
			} else {
				totalGameScore = 0;
				currentGameScore = 0;
			}
			InitiateHighScore ();
		} else {
			totalGameScore = 0;
			currentGameScore = 0;
		}
		CheckUnlockPlayer ();
	}

	private void SaveAllPrefs ()
	{
		if (gameLevel != GAME_LEVEL.TUTORIAL) {
			// Adds this run's score to the saved total for the difficulty; the tutorial saves
			// nothing.
			int saveScore = PlayerPrefs.GetInt ("TOTALSCORES" + gameLevel.ToString ());
			PlayerPrefs.SetInt ("TOTALSCORES" + gameLevel.ToString (), (gameScore + saveScore));
		}
		CheckUnlockedLevel ();
	}

	/// <summary>
	/// Moves the unlock on by one only when this level is the highest one unlocked. Example: stored
	/// 1 while playing EASY (1) gives 2. Replaying an earlier level changes nothing, and HARD is
	/// the last level.
	/// </summary>
	private void CheckUnlockedLevel ()
	{
		if (PlayerPrefs.GetInt ("UnlockedLevel") == (int)gameLevel) {
			int currentLevel = PlayerPrefs.GetInt ("UnlockedLevel");
			if (gameLevel != GAME_LEVEL.HARD) {
				PlayerPrefs.SetInt ("UnlockedLevel", (currentLevel + 1));
			}
		}
	}

	/// <summary>
	/// Checks slot 0 only. If it is missing, all five slots of this difficulty are set to score 0
	/// and name "NONE".
	/// </summary>
	private void InitiateHighScore ()
	{
		if (!PlayerPrefs.HasKey ("HIGHSCORE" + gameLevel.ToString () + 0)) {
			for (int a = 0; a < 5; a++) {
				PlayerPrefs.SetInt ("PLAYER" + gameLevel.ToString () + a, 0);
				PlayerPrefs.SetInt ("HIGHSCORE" + gameLevel.ToString () + a, 0);
				PlayerPrefs.SetString ("NAME" + gameLevel.ToString () + a, "NONE");
			}
		}
	}

	/// <summary>
	/// Any score above any slot opens the name entry; with empty slots at 0, every score above 0
	/// qualifies.
	/// </summary>
	public void CheckHighScore ()
	{
		if (gameLevel != GAME_LEVEL.TUTORIAL) {
			for (int a = 0; a < 5; a++) {
				if (gameScore > PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a)) {
					showHighscore = true;
				}
			}
		}
	}

	/// <summary>
	/// Inserts this run into the five-slot list, which is sorted from highest to lowest. The first
	/// slot the run beats takes the new entry, and the old entry is held. Each later slot whose
	/// score the held entry matches or beats gives its place to the held entry, and that slot's old
	/// entry is held next. The last held entry drops off. Example: [10,8,5,0,0] with 9 becomes
	/// [10,9,8,5,0].
	/// </summary>
	public void SetHighScore ()
	{
		int player = (int)PlayerControllerScript.playerClass;
		Debug.Log ("Last using :" + player);
		int movePlayer = 0;
		int moveScore = 0;
		string moveName = "NONE";
		bool isReplaced = false;

		InitiateHighScore ();
		for (int a = 0; a < 5; a++) {
			if ((gameScore > PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a)) && !isReplaced) {
				isReplaced = true;
				movePlayer = PlayerPrefs.GetInt ("PLAYER" + gameLevel.ToString () + a);
				moveScore = PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a);
				moveName = PlayerPrefs.GetString ("NAME" + gameLevel.ToString () + a);
				PlayerPrefs.SetInt ("PLAYER" + gameLevel.ToString () + a, player);
				PlayerPrefs.SetInt ("HIGHSCORE" + gameLevel.ToString () + a, gameScore);
				PlayerPrefs.SetString ("NAME" + gameLevel.ToString () + a, playerName);
			} else if (moveScore >= PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a)) {
				if (isReplaced) {
					int move2Player = PlayerPrefs.GetInt ("PLAYER" + gameLevel.ToString () + a);
					int move2Score = PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a);
					string move2Name = PlayerPrefs.GetString ("NAME" + gameLevel.ToString () + a);
					PlayerPrefs.SetInt ("PLAYER" + gameLevel.ToString () + a, movePlayer);
					PlayerPrefs.SetInt ("HIGHSCORE" + gameLevel.ToString () + a, moveScore);
					PlayerPrefs.SetString ("NAME" + gameLevel.ToString () + a, moveName);
					movePlayer = move2Player;
					moveScore = move2Score;
					moveName = move2Name;
				}
			}
		}
	}

	/// <summary>
	/// Debug buttons appear only with debug on. While alive, this draws the HUD once the game has
	/// started. After death, it draws either the summary with the leaderboard or the name entry for
	/// a new high score.
	/// </summary>
	private void OnGUI ()
	{
		GUI.skin = customGUI;
		if (debug) {
			if (GUI.Button (new Rect (Screen.width - 150, 140, 100, 40), "Pause")) {
				if (!isPaused) {
					isPaused = true;
				} else {
					isPaused = false;
				}
			}
		}
		if (!isPaused) {
			if (isAlive) {
				if (debug) {
					// Raises the rank without the time check and without changing the burst gap
					// that CheckSpawning would set.
					if (GUI.Button (new Rect (Screen.width - 150, 40, 100, 40), "Rank++")) {
						if (enemyRank < policeRankCap) {
							enemyRank += 1; 
							enemySpawnAmount += 1;
							spawnEnemyType+=1;
							enableSpecialSpawn = true;
						}
					}
					if (GUI.Button (new Rect (Screen.width - 300, 40, 100, 40), "Score++")) {
						AddScore ();
					}
					if (GUI.Button (new Rect (Screen.width - 150, 90, 100, 40), "Reset")) {
						// Deletes every PlayerPrefs key: totals, unlocked level and all
						// leaderboards.
						PlayerPrefs.DeleteAll ();
					}
					for (int a = 0; a < 6; a++) {
						// Button labels 1 to 6 spawn enemy indexes 0 to 5.
						if (GUI.Button (new Rect (250 + (a * 40), 680, 30, 30), (a + 1).ToString ())) {
							SpawnEnemy (a);
						}
					}
					for (int a = 1; a < 11; a++) {
						// The button is still drawn before gameStarted is checked, but clicking it
						// changes the character only during a game.
						if (GUI.Button (new Rect (Screen.width - 150, 240 + (a * 30), 120, 20), "Class " + a.ToString ()) && gameStarted) {
							PlayerInstance.GetComponent<PlayerControllerScript> ().ChangeCharacter (a);
						}
					}
					GUI.Label (new Rect (50, 240, 200, 90), gameTimer.ToString ());
					GUI.Label (new Rect (50, 100, 300, 140), "PlayerClass : \n" + playerType);
				}
				if (gameStarted) {
					if (PlayerControllerScript.player.GetComponent<PlayerClassScript> ().specialSkillOn != null) {
						if (!enableSpecialAtt) {
							GUI.Label (new Rect (Screen.width - 130, 30, 80, 80), PlayerControllerScript.player.GetComponent<PlayerClassScript> ().specialSkillOff.texture);
							// Shows the seconds left in the cooldown, rounded, over the dimmed
							// icon.
							GUI.Label (new Rect (Screen.width - 130, 30, 80, 80), Mathf.Round (specialAttCoolDownTime - specialAttCoolDownTimer).ToString (), "SpecialCoolDown");
						} else {
							GUI.Label (new Rect (Screen.width - 130, 30, 80, 80), PlayerControllerScript.player.GetComponent<PlayerClassScript> ().specialSkillOn.texture);
						}
					}
						
					GUI.Label (new Rect ((Screen.width / 2) - 100, 40, 200, 90), gameScore.ToString (), "Score");
					GUI.BeginGroup (new Rect (Screen.width - 340, 30, 300, 300));
					GUI.Label (new Rect (0, 0, 193, 78), energyOrbPanel.texture);
					GUI.Label (new Rect (80, 30, 120, 40), "X " + energyOrb.ToString (), "EnergyCount");
					GUI.EndGroup ();
				}
			} else {
				overlayScreen.Play ("ShowUI");
				if (!showHighscore) {
					// All end-screen layout is in a 1280 by 720 group centred on the screen.
					GUI.BeginGroup (new Rect ((Screen.width / 2) - (1280 / 2), (Screen.height / 2) - (720 / 2), 1280, 720));
					GUI.DrawTexture (new Rect (140, 160, 1000, 400), endScreenPanel01.texture);
					GUI.DrawTexture (new Rect (140, 50, 1000, 80), endScreenPanel02.texture);
					GUI.DrawTexture (new Rect (90, 595, 500, 80), endScreenPanel03.texture);
					GUI.DrawTexture (new Rect (690, 595, 500, 80), endScreenPanel03.texture);
					GUI.Label (new Rect (440, 50, 400, 90), "You have been detained!", "Title");
					GUI.BeginGroup ((new Rect (190, 160, 1000, 400)));
					GUI.Label (new Rect (0, 80, 400, 90), "Final Score : " + gameScore, "EndScreenContent");
					GUI.Label (new Rect (0, 180, 400, 90), "Enemies Killed : " + playerTotalKills, "EndScreenContent");
					GUI.Label (new Rect (0, 280, 400, 90), "Score Needed to Next Unlock : " + amountToUnlockNext, "EndScreenContent");
					GUI.EndGroup ();

					GUI.BeginGroup (new Rect (660, 220, 1000, 280));
					GUI.Label (new Rect (0, 0, 460, 30), "LeaderBoard - "+ gameLevel.ToString (), "Content");
					for (int a = 0; a < 5; a++) {
						GUI.Label (new Rect (100, 60 + (a * 50), 640, 90), (a + 1).ToString () + ". ", "EndScreenContent");
						GUI.Label (new Rect (190, 60 + (a * 50), 640, 90), PlayerPrefs.GetString ("NAME" + gameLevel.ToString () + a), "EndScreenContent");
						GUI.Label (new Rect (330, 60 + (a * 50), 640, 90), PlayerPrefs.GetInt ("HIGHSCORE" + gameLevel.ToString () + a).ToString (), "EndScreenContent");

					}
					GUI.EndGroup ();

					GUI.Label (new Rect (140, 590, 400, 90), "Press R to Restart", "Content");
					GUI.Label (new Rect (740, 590, 400, 90), "Press Esc to Main Menu", "Content");
					GUI.EndGroup ();
				}else {
					GUI.BeginGroup (new Rect ((Screen.width / 2) - (1280 / 2), (Screen.height / 2) - (680 / 2), 1280, 720));
					GUI.DrawTexture (new Rect (40, 0, 1200, 600), highScorePanel01.texture);
					GUI.Label (new Rect (440, 40, 400, 90), "You have been detained!", "Title");
					GUI.Label (new Rect (440, 100, 400, 90), "NEW HIGH SCORE!", "HighScore");
					GUI.Label (new Rect (590, 200, 100, 160), gameScore.ToString (), "NewHighScore");
					GUI.BeginGroup (new Rect (340, 350, 600, 500));
					GUI.Label (new Rect (0, 0, 600, 90), typeMsg, "HighScore");
					GUI.SetNextControlName ("name");
					// Limited to 4 characters. The Regex then removes anything other than letters
					// and digits, and focus is forced back to the field on every call.
					storeName = GUI.TextField (new Rect (50, 85, 500, 60), storeName, 4);
					storeName = Regex.Replace (storeName, "[^a-zA-Z0-9]", string.Empty);
					GUI.FocusControl ("name");
					GUI.Label (new Rect (0, 150, 600, 90), errorMsg, "HighScore");
					GUI.EndGroup ();
					GUI.DrawTexture (new Rect (140, 600, 1000, 80), highScorePanel02.texture);
					GUI.Label (new Rect (340, 600, 600, 90), "Press Enter to Continue", "Content");

					GUI.EndGroup ();
					// Enter with a valid name stores the entry and closes the name screen, which
					// lets Update run the delayed save on the next frame.
					if (Event.current.keyCode == (KeyCode.Return)) {
						if (storeName.Length >= 1 && storeName != null) {
							playerName = storeName;
							showHighscore = false;
							SetHighScore ();
						} else {
							errorMsg = "Atleast one Letters";
						}

					} 
					// Any left mouse press clears the error message.
					if (Event.current.button == 0 && Event.current.type == EventType.MouseDown) {
						errorMsg = string.Empty;
					}
				}
			}
		}
	}
}
