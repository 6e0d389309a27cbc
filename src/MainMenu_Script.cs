/*
 * Main menu that keeps the screen awake, quits on Escape, and routes buttons by name to the
 * selection panel or to store pages opened externally.
 */
using UnityEngine;

public class MainMenu_Script : MonoBehaviour {

	public GameObject BIKESelection;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Names not in the switch do nothing; Play shows BIKESelection and then hides this menu.
	/// </summary>
	public void BtnController(string btnName)
	{
		switch(btnName)
		{
		case "Play":
			BIKESelection.SetActive (true);
			this.gameObject.SetActive(false);
			break;

		case "Rate":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drug.sniffer.sim");
			break;

		case "More":
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
			break;
		}

	}

}//class
