/*
 * Base for machines the player pays energy orbs to trigger: standing in the trigger shows a popup,
 * and pressing Use inside runs EnergyCheck on the shared GameManager.energyOrb. The base
 * EnergyCheck activates the event at once and sets GameManager.gameEvent. Update then advances one
 * timer that ends the event after eventDurationTime and reopens payment after eventCoolDownTime.
 * Subclasses hook in through Initialize, called at the end of Start, and by overriding Update,
 * EnergyCheck and CalEventCoolDownTimer.
 */
using UnityEngine;

public class InteractableObjectScript : MonoBehaviour {
	
	public int energyRequired;
	public Animator anim;
	public TextMesh orbRequireText;
	public GameObject popupMsg;
	/// <summary>
	/// Set by the trigger callbacks and cleared on exit or pause; CheckPopup mirrors it onto
	/// popupMsg each frame.
	/// </summary>
	private bool showPopup;
	/// <summary>
	/// True from payment until the cooldown runs out, and blocks another payment meanwhile.
	/// </summary>
	protected bool eventTriggered;
	/// <summary>
	/// True while the event's effect is in force, a span inside the eventTriggered period.
	/// </summary>
	protected bool eventActive;
	
	public float eventCoolDownTime;
	public float eventCoolDownTimer;
	public float eventDurationTime;
	protected float eventDrationTimer;
	public GameManager.EVENT_TYPE eventType = GameManager.EVENT_TYPE.EXPLOSION;
	
	public string sortingLayerName = "Default";
	public int sortingOrder = 2;

	void Start () {
		// Replaces any Animator assigned in the inspector with this object's own.
		anim = GetComponent<Animator>();
		orbRequireText.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
		orbRequireText.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
		orbRequireText.text = energyRequired.ToString();
		// Called last, so subclasses see the animator and orb label already set up.
		Initialize();
	}
	
	public virtual void Initialize() {}
	
	public virtual void Update () {
		CheckPopup();
		
		if(eventTriggered) {
			CalEventCoolDownTimer();
		}
	}
	
	public void CheckPopup() {
		// A pause hides the popup until the player enters the trigger again, since only
		// OnTriggerEnter2D sets it back.
		if(GameManager.isPaused) {
			showPopup = false;
		}
		
		if(showPopup) {
			popupMsg.SetActive(true);
		}
		else {
			popupMsg.SetActive(false);
		}
	}
	
	public virtual void CalEventCoolDownTimer() {
		eventCoolDownTimer += Time.deltaTime * GameManager.timeScale;
		// Example: with cooldown 10 and duration 4, the event ends once the timer passes 4,
		// payment reopens after 10, and the timer restarts at zero.
		if(eventCoolDownTimer > eventCoolDownTime) {
			eventTriggered = false;
			eventCoolDownTimer = 0;
		}
		
		if(eventCoolDownTimer > eventDurationTime && eventActive) {
			GameManager.gameEvent = GameManager.EVENT_TYPE.NORMAL;
			eventActive = false;
		}
	}
	
	public virtual int EnergyCheck(int playerEnergyOrb) {
		if(playerEnergyOrb >= energyRequired && !eventTriggered) {
			eventTriggered = true;
			eventActive = true;
			GameManager.gameEvent = eventType;
			return playerEnergyOrb -= energyRequired;
		}
		else {
			return playerEnergyOrb;
		}
	}
	
	public virtual void OnTriggerStay2D(Collider2D col) {
		if(col.gameObject.tag == "PlayerClass") {
			if(Input.GetButtonDown("Use")){
				// The returned count replaces the global orb total, unchanged when payment is
				// refused.
				GameManager.energyOrb = EnergyCheck(GameManager.energyOrb);
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "PlayerClass" && !GameManager.isPaused) {
			showPopup = true;
		}
	}
	
	public void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "PlayerClass") {
			showPopup = false;
		}
	}
}
