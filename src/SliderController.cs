/*
 * Drives the menu screen: Start shows either the menu or the selection panel from the static
 * dogSelection flag, and Update writes TotalCoins to the score text. WatchVideo plays a Unity Ads
 * rewarded video; a finished result adds the stored bonus to TotalCoins and opens the
 * congratulation panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class SliderController : MonoBehaviour {

	public Slider[] mySlider;


	public GameObject gos_Menu,gos_DogSelection;

	public static bool dogSelection = false;

	public GameObject gos_watchVideo,gos_Cong,gos_buyFailPanel,gos_VideoNotAvaiable;

	public Text totalScore;

	private int cashAdded;

	public string zoneId = "rewardedVideoZone";

	// Use this for initialization
	void Start ()
	{
		if(dogSelection)
		{
			gos_Menu.SetActive(false);
			gos_DogSelection.SetActive (true);
		}
		else
		{
			gos_Menu.SetActive(true);
			gos_DogSelection.SetActive (false);
		}

	
	}
	 
	// Update is called once per frame
	void Update () 
	{
		totalScore.text = PlayerPrefs.GetInt("TotalCoins") + " $";
	}

	public void VideoDialogue()
	{
		gos_watchVideo.SetActive (true);
	}

	public void WatchVideo(string bonusPoints)
	{
		// int.Parse throws on text that is not a number; the value is kept in cashAdded until
		// HandleShowResult pays it out.
		cashAdded = int.Parse (bonusPoints);
		if(Advertisement.IsReady(zoneId))
		{
			Advertisement.Show(zoneId, new ShowOptions { resultCallback = HandleShowResult });
		}
		else
		{
			gos_VideoNotAvaiable.SetActive(true);
			// Invoke calls VideoNotShow by name, so the unavailable notice hides itself after two
			// seconds.
			Invoke("VideoNotShow", 2f);
		}
	}

	/// <summary>
	/// Only a video watched to the end pays the bonus.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		if(result == ShowResult.Finished)
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + cashAdded);
			Congratulaion();
		}
	}

	public void Congratulaion()
	{
		gos_Cong.SetActive (true);
	}

	 /// <summary>
	 /// gos_VideoNotAvaiable is left to its own timer.
	 /// </summary>
	 public void CloseDialogue()
	{
		gos_watchVideo.SetActive (false);
		gos_Cong.SetActive (false);
		gos_buyFailPanel.SetActive (false);
	} 


	void VideoNotShow()
	{
		gos_VideoNotAvaiable.SetActive(false);
	}
}
