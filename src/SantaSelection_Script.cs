/*
 * Works like the dog panel but uses its own keys ("isSANTA…", "DefaultSanta", "SelectedSANTA") and
 * prices 400, 600 and 1000. Enabling seeds entry 0 and paints the buttons, and Update keeps the
 * current button in step with PlayerPrefs. A button press sets SANTAIndex and runs
 * SpriteAndPrefernce, which shows the model and its text, offers a purchase for an unowned entry,
 * and moves the selected flag to an owned one. Escape or Back returns to menuObj.
 */
using UnityEngine;

using UnityEngine.UI;

public class SantaSelection_Script : MonoBehaviour
{

	/// <summary>
	/// Static and separate from BIKEIndex, so each panel remembers its own choice across enables.
	/// </summary>
	public static int SANTAIndex = 0; //0 : Default BIKE

	public GameObject dogSelection;

	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;

	/// <summary>
	/// Must hold at least BIKEMeshObjs.Length entries, since the loops index both arrays with one
	/// counter.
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

		// Runs once, because a missing key reads as 0; entry 0 becomes owned and selected, and
		// DefaultSanta is set to 1.
		if(PlayerPrefs.GetInt("DefaultSanta") == 0)
		{
			PlayerPrefs.SetInt("isSANTA"+0+"Purchased",1);
			PlayerPrefs.SetInt("isSANTA"+0+"Selected",1);
			PlayerPrefs.SetInt("SelectedSANTA",0);
			PlayerPrefs.SetInt("DefaultSanta",1);  
		}

		// Owned entries show spriteSelected when selected and sprite_deSelected otherwise; unowned
		// entries show buy_sprite_Selected.
		for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
		{ 
			if(PlayerPrefs.GetInt("isSANTA" + i + "Purchased",0) == 1)
			{ 
				dogSpriteButton[i].GetComponent<Image>().sprite = spriteSelected;

				if(PlayerPrefs.GetInt("isSANTA" + i + "Selected") == 1)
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

	void SpriteAndPrefernce()
	{
		ShowNextDog();

		
		// The buy sprite marks an unowned entry, so only then is a purchase offered; entry 0 has
		// no price case.
		if( dogSpriteButton[SANTAIndex].GetComponent<Image>().sprite == buy_sprite_Selected)
		{
			purchaseBIKEs();
		}


		// Only an already-owned entry takes the selection: all Selected flags are cleared, then
		// this one is set and saved as SelectedSANTA.
		if(PlayerPrefs.GetInt("isSANTA" + SANTAIndex + "Purchased",0) == 1)
		{
			for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
			{
				if(PlayerPrefs.GetInt("isSANTA" + i + "Selected") == 1)
				{
					PlayerPrefs.SetInt("isSANTA" + i + "Selected",0);
					dogSpriteButton[i].GetComponent<Image>().sprite = sprite_deSelected;
				}
			}

			PlayerPrefs.SetInt("isSANTA" + SANTAIndex + "Selected",1);
			PlayerPrefs.SetInt("SelectedSANTA" ,SANTAIndex);

		}
	}//SpriteAndPrefernce


	void Update()
	{
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			menuObj.SetActive(true);
			this.gameObject.SetActive(false);
		}
		
		
		// Per-frame repaint of the current button only, so a purchase recorded elsewhere shows
		// without re-enabling.
		if(PlayerPrefs.GetInt("isSANTA" + SANTAIndex + "Purchased",0) == 1)
		{ 
			dogSpriteButton[SANTAIndex].GetComponent<Image>().sprite = spriteSelected;
			if(PlayerPrefs.GetInt("isSANTA" + SANTAIndex + "Selected") == 1)
			{
				dogSpriteButton[SANTAIndex].GetComponent<Image>().sprite = spriteSelected;
			}
			else
			{
				dogSpriteButton[SANTAIndex].GetComponent<Image>().sprite = sprite_deSelected;
			}
			
		}
		else
		{
			dogSpriteButton[SANTAIndex].GetComponent<Image>().sprite = buy_sprite_Selected;
		}
	}//update

	public void BtnController(string btnName)
	{
		switch(btnName)
		{
		case "Santa1":
			SANTAIndex = 0;
			SpriteAndPrefernce();
			break;
		case "Santa2":
			SANTAIndex = 1;
			SpriteAndPrefernce();
			break;
		case "Santa3":
			SANTAIndex = 2;
			SpriteAndPrefernce();
			break;
			
		// Hides the failed popup only.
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
		// An index beyond the last model falls back to 0; with three models, 3 becomes 0.
		if(SANTAIndex > BIKEMeshObjs.Length - 1)
		{
			SANTAIndex = 0;
		}
		for(int i=0;i<=BIKEMeshObjs.Length-1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[SANTAIndex].SetActive(true);
		showBIKEINFO();
	}


	void showBIKEINFO()
	{ 
		switch(SANTAIndex)
		{
			
		case 0:
			headingText.text = "Santa Hunter ";
			BIKEPriceDisplayText.text = "Price  :   Free ";
			break;
		case 1:
			headingText.text = "Santa Eyed";
			BIKEPriceDisplayText.text = "Price  :   400 $";
			break;
		case 2:
			headingText.text = "Santa Sniffer";
			BIKEPriceDisplayText.text = "Price  :   600 $";
			break;
		case 3:
			headingText.text = "Sharppy";
			BIKEPriceDisplayText.text = "Price  :   10000 $";
			break;
		}
	}


	void purchaseBIKEs()
	{
		Debug.Log("purchaseDog Index:" + SANTAIndex);
		
		// Compares TotalCoins with 400, 600 or 1000, passes that price through buyPopUP.BIKECost
		// and opens the success popup, or else opens the failed popup; coins are not spent here.
		// 500 coins buys index 1 but fails index 2.
		switch(SANTAIndex)
		{
		case 1:
			if(PlayerPrefs.GetInt("TotalCoins") >= 400)
			{
				buyPopUP.BIKECost = 400;
				buyPopUpSuccess.SetActive(true);
			}
			else
			{
				buyPopUpFailed.SetActive(true);
			}
			break;
			
		case 2:
			if(PlayerPrefs.GetInt("TotalCoins") >= 600 )
			{
				buyPopUP.BIKECost = 600;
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
}
