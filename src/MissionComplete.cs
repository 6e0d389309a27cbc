/*
 * On enable, pays for the level just finished and unlocks the next one. The pay is a bonus that
 * depends on the level plus the whole seconds left on CountDown.myTimeLeft, and it is added to
 * TotalCoins in PlayerPrefs. The same sum is kept in the static gameEarnPoints for other code to
 * read.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour {

	public static int missionCompleteBonus = 0;
	public static int gameEarnPoints = 0;

	void OnEnable () 
	{
		missionCompleteBonus = 0;
		// The cast truncates toward zero, so 42.9 seconds left counts as 42 points.
		int remainedPoints = (int)CountDown.myTimeLeft;
		// Bonus is 50 for levels 0 and 1, 100 for 2 and 3, and 150 for 4 to 10; any other level
		// adds nothing to TotalCoins. Level 3 with 42 points adds 142.
		if (PlayerPrefs.GetInt ("level") == 0) {
			missionCompleteBonus = 50;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 1) {
			missionCompleteBonus = 50;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 2) {
			missionCompleteBonus = 100;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 3) {
			missionCompleteBonus = 100;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 4) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 5) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 6) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 7) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 8) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 9) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		} else if (PlayerPrefs.GetInt ("level") == 10) {
			missionCompleteBonus = 150;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + remainedPoints);
		}

		// Below level 10, stores the next level in SelectLevel and sets its key to 1, e.g.
		// finishing level 3 writes SelectLevel=4 and level4=1.
		if(PlayerPrefs.GetInt("level") < 10)
		{
			PlayerPrefs.SetInt("SelectLevel",PlayerPrefs.GetInt("level") + 1);
			PlayerPrefs.SetInt ("level" + (PlayerPrefs.GetInt("level") + 1), 1);
		}

		// For a level outside 0 to 10 the bonus stays 0, so this reports only the time points,
		// even though nothing was added to the coins.
		gameEarnPoints = missionCompleteBonus + remainedPoints;
	}
}
