/*
 * Runs a paid countdown machine that, once the countdown passes countDownTime, shows and plays an
 * explosion effect and sets GameManager.gameEvent to eventType. It clears both when the event
 * duration ends. EnergyCheck starts the countdown without activating anything. Update runs
 * CountDownTimer until it clears isCountDown, then runs the cooldown with a red timer and the Off
 * animation until eventTriggered clears.
 */
using UnityEngine;

public class GiantExplosionMachineScript : InteractableObjectScript {

	public TextMesh countDown;
	public float countDownTime;
	private float countDownTimer;

	private bool isCountDown;
	
	public Animator explosionFx;

	public override void Initialize() {
		// Hidden at start so the effect appears only when the countdown completes.
		explosionFx.gameObject.SetActive(false);
	}

	public override void Update () {
		CheckPopup();
		
		if(eventTriggered) {
			if(isCountDown) {
				CountDownTimer();
				countDown.text = Mathf.Round(countDownTime-countDownTimer).ToString();
				countDown.color = new Color(0f, 1f, 0f, 1f);
			}
			else {
				CalEventCoolDownTimer();
				anim.Play("Off");
				countDown.text = Mathf.Round(eventCoolDownTime-eventCoolDownTimer).ToString();
				countDown.color = new Color(1f, 0f, 0f, 1f);
			}
		}
		else {
			anim.Play("On");
			countDown.text = string.Empty;
		}
	}
	
	public	override int EnergyCheck(int playerEnergyOrb) {
		// Payment is refused while eventTriggered, which spans countdown, active and cooldown
		// phases.
		if(playerEnergyOrb >= energyRequired && !eventTriggered) {
			eventTriggered = true;
			isCountDown = true;
			return playerEnergyOrb -= energyRequired;
		}

		else {
			return playerEnergyOrb;
		}
	}

	public void CountDownTimer() {
		countDownTimer += Time.deltaTime * GameManager.timeScale;
		if (countDownTimer > countDownTime) {
			eventActive = true;
			isCountDown = false;
			explosionFx.gameObject.SetActive(true);
			explosionFx.Play("TawauExplosion");
			// The global game event changes only now, at the end of the countdown, not at payment.
			GameManager.gameEvent = eventType;
			countDownTimer = 0;
		}
	}

	public override void CalEventCoolDownTimer() {
		eventCoolDownTimer += Time.deltaTime * GameManager.timeScale;
		if(eventCoolDownTimer > eventCoolDownTime) {
			eventTriggered = false;
			eventCoolDownTimer = 0;
		}
		
		// The explosion lasts eventDurationTime seconds from the end of the countdown, provided
		// that is shorter than eventCoolDownTime, because the cooldown timer resets first
		// otherwise.
		if(eventCoolDownTimer > eventDurationTime && eventActive) {
			GameManager.gameEvent = GameManager.EVENT_TYPE.NORMAL;
			eventActive = false;
			explosionFx.gameObject.SetActive(false);
		}
	}
}
