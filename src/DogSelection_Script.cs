/*
 * Runs a panel where the player browses, buys and selects one of several models, keeping ownership
 * and selection in PlayerPrefs under keys built from the static index. OnEnable seeds the first
 * entry as owned and paints every button, and Update repaints the current button each frame.
 * BtnController sets the index and calls SpriteAndPrefernce, which shows the model with its
 * heading and price, opens a buy popup for an unowned entry, and moves the selected flag to an
 * owned one. Escape or Back hands control back to menuObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogSelection_Script : MonoBehaviour
{

	/// <summary>
	/// Static, so the chosen index is shared by every instance and kept while the panel is
	/// disabled; it builds keys such as "isBIKE1Purchased".
	/// </summary>
	public static int BIKEIndex = 0; //0 : Default BIKE

	public GameObject dogSelection;

	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;

	/// <summary>
	/// Indexed by the same index as BIKEMeshObjs, so it needs at least as many entries as
	/// BIKEMeshObjs.
	/// </summary>
	public GameObject [] dogSpriteButton;
	public Sprite spriteSelected,sprite_deSelected,buy_sprite_Selected;
	public GameObject menuObj;
	public GameObject[] BIKEMeshObjs;


	public Text BIKEPriceDisplayText;

	public Text headingText;



	// Use this for initialization
	void Start () {

		Time.timeScale=1;
	}//start

	void OnEnable()
	{
		dogSelection = this.gameObject;

		// GetInt returns 0 for a missing key, so this block runs only on the first enable: it
		// marks entry 0 owned and selected, then sets DefaultDog to 1 so it does not repeat.
		if(PlayerPrefs.GetInt("DefaultDog") == 0)
		{
			PlayerPrefs.SetInt("isBIKE"+0+"Purchased",1);
			PlayerPrefs.SetInt("isBIKE"+0+"Selected",1);
			PlayerPrefs.SetInt("SelectedDog",0);
			PlayerPrefs.SetInt("DefaultDog",1);  
		}

		// Result per button: owned and selected gets spriteSelected, owned but not selected gets
		// sprite_deSelected, unowned gets buy_sprite_Selected.
		for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
		{ 
			if(PlayerPrefs.GetInt("isBIKE" + i + "Purchased",0) == 1)
			{ 
				dogSpriteButton[i].GetComponent<Image>().sprite = spriteSelected;

				if(PlayerPrefs.GetInt("isBIKE" + i + "Selected") == 1)
				{
					dogSpriteButton[i].GetComponent<Image>().sprite = spriteSelected;
				}
				else
				{
					dogSpriteButton[i].GetComponent<Image>().sprite = sprite_deSelected;
				}
			}
			else
			{
				dogSpriteButton[i].GetComponent<Image>().sprite = buy_sprite_Selected;
			}
		}//for
	}



	void Update()
	{

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			menuObj.SetActive(true);
			this.gameObject.SetActive(false);
		}


		// Repaints the current index every frame, so a Purchased flag written elsewhere reaches
		// the button without re-enabling the panel.
		if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased",0) == 1)
		{ 
			dogSpriteButton[BIKEIndex].GetComponent<Image>().sprite = spriteSelected;
			if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Selected") == 1)
			{
				dogSpriteButton[BIKEIndex].GetComponent<Image>().sprite = spriteSelected;
			}
			else
			{
				dogSpriteButton[BIKEIndex].GetComponent<Image>().sprite = sprite_deSelected;
			}

		}
		else
		{
			dogSpriteButton[BIKEIndex].GetComponent<Image>().sprite = buy_sprite_Selected;
		}
	}//update


	void SpriteAndPrefernce()
	{
		ShowNextDog();

		// The sprite reflects ownership as last painted, so only an unowned entry opens a buy
		// popup; index 0 has no case in purchaseBIKEs.
		if( dogSpriteButton[BIKEIndex].GetComponent<Image>().sprite == buy_sprite_Selected)
		{
			purchaseBIKEs();
		}


		// Nothing here writes the Purchased flag, so selection moves only to an entry already
		// owned; every Selected flag is cleared first, leaving the current entry as the only one
		// set.
		if(PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased",0) == 1)
		{
			for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
			{
				if(PlayerPrefs.GetInt("isBIKE" + i + "Selected") == 1)
				{
					PlayerPrefs.SetInt("isBIKE" + i + "Selected",0);
					dogSpriteButton[i].GetComponent<Image>().sprite = sprite_deSelected;
				}
			}

			PlayerPrefs.SetInt("isBIKE" + BIKEIndex + "Selected",1);
			PlayerPrefs.SetInt("SelectedDog" ,BIKEIndex);

		}
	}//SpriteAndPrefernce


	public void BtnController(string btnName)
	{
		switch(btnName)
		{
		case "Dog1":
			BIKEIndex = 0;
			SpriteAndPrefernce();
			break;
		case "Dog2":
			BIKEIndex = 1;
			SpriteAndPrefernce();
			break;
		case "Dog3":
			BIKEIndex = 2;
			SpriteAndPrefernce();
			break;
			
		// Closes only the failed popup.
		case "buyBack":
			buyPopUpFailed.SetActive(false);
			break;
		case "Back":
			menuObj.SetActive(true); 
			this.gameObject.SetActive(false);
			break;

		}
	}

	void ShowNextDog()
	{
		// Wraps an index past the last model back to 0, e.g. with three models index 3 becomes 0
		// before any array is indexed.
		if(BIKEIndex > BIKEMeshObjs.Length - 1)
		{
			BIKEIndex = 0;
		}
		for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		showBIKEINFO();
	}


	void showBIKEINFO()
	{ 
		switch(BIKEIndex)
		{

		case 0:
			headingText.text = " Hunter ";
			BIKEPriceDisplayText.text = "Price  :   Free ";
			break;
		case 1:
			headingText.text = "Eagle Eyed";
			BIKEPriceDisplayText.text = "Price  :   300 $";
			break;
		case 2:
			headingText.text = "Grey Hound Sniffer";
			BIKEPriceDisplayText.text = "Price  :   500 $";
			break;
		case 3:
			headingText.text = "Sharppy";
			BIKEPriceDisplayText.text = "Price  :   10000 $";
			break;
		}
	}


	void purchaseBIKEs()
	{
		Debug.Log("purchaseDog Index:" + BIKEIndex);

		// Each case compares TotalCoins with the price, stores that price in buyPopUP.BIKECost and
		// opens buyPopUpSuccess, or else opens buyPopUpFailed; no coins are deducted here. With
		// 350 coins, index 1 (300) succeeds and index 2 (500) fails.
		switch(BIKEIndex)
		{
		case 1:
			if(PlayerPrefs.GetInt("TotalCoins") >= 300)
			{
				buyPopUP.BIKECost = 300;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
			
		case 2:
			if(PlayerPrefs.GetInt("TotalCoins") >= 500 )
			{
				buyPopUP.BIKECost = 500;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
			
		case 3:
			//cost : 1000
			if(PlayerPrefs.GetInt("TotalCoins") >= 1000 )
			{
				buyPopUP.BIKECost = 1000;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
			
		}
	}//purchaseBIKEs

}//class
