/*
 * Runs a paid machine that counts down, then slides a block along X toward blockTargetPos while
 * its event is active and back toward its starting X afterwards. EnergyCheck starts the countdown.
 * Update then runs CountDownTimer and, on later frames, CalEventCoolDownTimer. The eventActive
 * flag is set by the countdown and cleared by the cooldown, and it decides which way
 * UpdateBlockPosition pulls the block. The label shows green seconds left before activation, then
 * red seconds left of cooldown.
 */
using UnityEngine;

public class BlockingMachineScript : InteractableObjectScript {

	public TextMesh countDown;
	public float countDownTime;
	private float countDownTimer;

	private bool isCountDown;

	public GameObject block;
	public float speed = 5f;
	private Transform targetPos;
	private Vector2 blockOriginPos;
	public Vector2 blockTargetPos;

	public override void Initialize() {
		// Only the X of this stored position is used later, as the return target.
		blockOriginPos = block.transform.position;
	}

	public override void Update() {
		CheckPopup();

		if (eventTriggered) {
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

		UpdateBlockPosition();
	}

	private void UpdateBlockPosition() {
		if(eventActive) {
			Vector2 currentPos = block.transform.position;
			// Moving by the remaining gap times speed times deltaTime covers a share of the gap
			// each frame, so the block slows near its target; e.g. gap 4, speed 5 and deltaTime
			// 0.02 move it 0.4 this frame.
			float newXPos = blockTargetPos.x - currentPos.x;
			Vector2 newPos = new Vector2(newXPos, 0f);
			block.transform.Translate (newPos * speed * Time.deltaTime);
		}
		else {
			Vector2 currentPos = block.transform.position;
			float newXPos = blockOriginPos.x - currentPos.x;
			Vector2 newPos = new Vector2(newXPos, 0f);
			block.transform.Translate (newPos * speed * Time.deltaTime);
		}
	}

	public	override int EnergyCheck(int playerEnergyOrb) {
		// Payment starts a countdown instead of activating at once, and the orbs are kept when the
		// player has too few or while eventTriggered is still set.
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
			// Reset so the next paid trigger counts the full countdown again.
			countDownTimer = 0;
		}
	}
	
	public override void CalEventCoolDownTimer()
	{
		eventCoolDownTimer += Time.deltaTime * GameManager.timeScale;
		if(eventCoolDownTimer > eventCoolDownTime) {
			eventTriggered = false;
			eventCoolDownTimer = 0;
		}
		
		// Duration is measured on the cooldown timer, so eventDurationTime must stay below
		// eventCoolDownTime for this to fire before the reset above.
		if(eventCoolDownTimer > eventDurationTime && eventActive) {
			eventActive = false;
		}
	}
}
