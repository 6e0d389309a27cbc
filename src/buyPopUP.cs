using UnityEngine;

/// <summary>
/// The buy popup of a picker. The picker records the price in BIKECost before opening it; confirm
/// takes the coins and owns the item that the picker shows, and the picker's Update shows it owned.
/// </summary>
public class buyPopUP : MonoBehaviour {

	public static int BIKECost;

	public void BtnController(string btnName)
	{
		switch(btnName)
		{
		case "BuyDog":
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
			PlayerPrefs.SetInt("isBIKE" + DogSelection_Script.BIKEIndex + "Purchased", 1);
			this.gameObject.SetActive(false);
			break;
		case "BuySanta":
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
			PlayerPrefs.SetInt("isSANTA" + SantaSelection_Script.SANTAIndex + "Purchased", 1);
			this.gameObject.SetActive(false);
			break;
		case "Cancel":
			this.gameObject.SetActive(false);
			break;
		}
	}

}
