/*
 * Shows only the Santa and cart models whose array index matches the saved selections and hides
 * every other entry; a saved index outside an array's range hides all of that array.
 */
using UnityEngine;

public class SantaAndCartSelected : MonoBehaviour {

	public GameObject[] selectedSanta;
	public GameObject[] selectedCart;


	// Use this for initialization
	void Start () {
		for(int i=0; i<selectedSanta.Length; i++)
		{
			if(PlayerPrefs.GetInt("SelectedSANTA") == i)
			{
				selectedSanta[i].SetActive(true);
			}
			else
			{
				selectedSanta[i].SetActive(false);
			}
		}
		for(int i=0; i<selectedCart.Length; i++)
		{
			if(PlayerPrefs.GetInt("SelectedDog") == i)
			{
				selectedCart[i].SetActive(true);
			}
			else
			{
				selectedCart[i].SetActive(false);
			}
		}
	}
}
