/*
 * Shows a chronosphere object and effect sprite while its event is active, using the base payment,
 * which activates at once and sets GameManager.gameEvent to eventType. Update shows the red
 * cooldown and toggles the effect from eventActive each frame. CalEventCoolDownTimer switches the
 * chronosphere and restores the NORMAL game event when the duration ends.
 */
using UnityEngine;

public class ChronosphereMachineScript : InteractableObjectScript {

		public GameObject chronosphere;
		public TextMesh countDown;
		public SpriteRenderer chronosphereFx;
		
		public override void Initialize()
		{
				chronosphereFx.color = Color.clear;
		}
		
		public override void Update () {
				CheckPopup();
				
				if(eventTriggered) {
						CalEventCoolDownTimer();
						countDown.text = Mathf.Round(eventCoolDownTime-eventCoolDownTimer).ToString();
						countDown.color = new Color(1f, 0f, 0f, 1f);
				}
				else {
						countDown.text = string.Empty;
				}
				
				if (!eventActive) {
						chronosphereFx.gameObject.SetActive(false);
						chronosphereFx.color = Color.clear;
				}
				else {
						chronosphereFx.gameObject.SetActive(true);
						chronosphereFx.color = Color.white;
				}
				
		}
		
		public override void CalEventCoolDownTimer() {
				// This runs only while eventTriggered, so after the cooldown the chronosphere
				// keeps the last state set here or by the duration check below.
				if(eventActive) {
						chronosphere.SetActive(true);
				}
				else {
						chronosphere.SetActive(false);
				}
				
				// Scaling by GameManager.timeScale slows the timer with the game's time scale and
				// stops it at zero.
				eventCoolDownTimer += Time.deltaTime * GameManager.timeScale;
				if(eventCoolDownTimer > eventCoolDownTime) {
						eventTriggered = false;
						eventCoolDownTimer = 0;
				}
				
				if(eventCoolDownTimer > eventDurationTime && eventActive) {
						GameManager.gameEvent = GameManager.EVENT_TYPE.NORMAL;
						chronosphere.SetActive(false);
						eventActive = false;
				}
		}
}
