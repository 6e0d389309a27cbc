/*
 * Counts the level timer down each frame from a duration chosen by the saved level, shows it as
 * mm:ss, shares it through myTimeLeft, sounds an alarm under ten seconds and sets the failed flag
 * at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {
	public GameObject alarmingSound;

	public Text timerColor;
	public Text timerText;
	
	public static float myTimeLeft;
	
	public float timeLeft = 50f;
	private float minutes;
	private float seconds;
	                                                                             
	public bool AdShow;



	void Start () {


		// Levels outside 1 to 10, or no saved level, keep the inspector value of timeLeft.
		if (PlayerPrefs.GetInt ("level") == 1) {
			timeLeft = 60f;
		}

		if(PlayerPrefs.GetInt ("level") == 2) {
			timeLeft = 40f;
		} 
		
		if (PlayerPrefs.GetInt ("level") == 3) {
			timeLeft = 40f;
		}
		
		if (PlayerPrefs.GetInt ("level")== 4) {
			timeLeft = 30f;
		}
		
		if (PlayerPrefs.GetInt ("level") == 5) {
			timeLeft = 65f;
		}
		
		if (PlayerPrefs.GetInt ("level") == 6) {
			timeLeft = 100f;
		}
		
		if (PlayerPrefs.GetInt ("level") == 7) {
			timeLeft = 110f;
		}
		
		if (PlayerPrefs.GetInt ("level") == 8) {
			timeLeft = 120f;
		}

		if(PlayerPrefs.GetInt ("level") == 9) {
			timeLeft = 140f;
		} 
		
		if (PlayerPrefs.GetInt ("level") == 10) {
			timeLeft = 100f;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Indication.timeStop == true) {
		// Disabling only stops later frames; this frame still counts down and redraws.
		enabled = false;
		}
		
		timeLeft -= Time.deltaTime;
		minutes = Mathf.Floor(timeLeft/60);
		seconds = timeLeft % 60;
		myTimeLeft = timeLeft;
		// The "00" format rounds, so 119.7 s (1 min, 59.7 s) would show 01:60; the cap makes it
		// 01:59.
		if(seconds > 59)
			seconds = 59;
		if(timeLeft < 10){
			if (!gamePlayManager.failed && !gamePlayManager.paused && !gamePlayManager.succeeded && !gamePlayManager.delivered) {
				timerText.color = timerColor.color;
				alarmingSound.SetActive(true);
		}
		 else {
				alarmingSound.SetActive(false);
		}
	}
		// Floor gives -1 once timeLeft passes zero, which triggers failure; myTimeLeft was already
		// set before this reset.
		if(minutes < 0){
			minutes = 0;
			seconds = 0;
			timeLeft = 0.0f;
			gamePlayManager.failed = true;
		}

		timerText.text = string.Format("{00:00}:{01:00}", minutes, seconds);
	
	
	}
}
