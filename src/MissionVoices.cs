using UnityEngine;

public class MissionVoices : MonoBehaviour {

	public AudioClip l1_Audio;

	public GameObject censor;

	public GameObject fire07,fire08;

	public GameObject policeLevel01;
	// Use this for initialization
	void Start () 
	{ 
		// Invoke finds methods by name, so renaming LevelOne, LevelSeven or LevelEight stops them
		// silently. Only levels 1, 7 and 8 set anything up here.
		if(PlayerPrefs.GetInt("level") == 1)
		{
			Invoke("LevelOne",1.0f);
		}
		else if(PlayerPrefs.GetInt("level") == 2)
		{ 
			
		}
		else if(PlayerPrefs.GetInt("level") == 3)
		{ 
			
		}
		else if(PlayerPrefs.GetInt("level") == 4)
		{ 
			
		}
		else if(PlayerPrefs.GetInt("level") == 5)
		{ 
			
		}
		else if(PlayerPrefs.GetInt("level") == 6)
		{ 
			
		}
		else if(PlayerPrefs.GetInt("level") == 7)
		{ 
			Invoke("LevelSeven",3.0f);
		}
		else if(PlayerPrefs.GetInt("level") == 8)
		{ 
			Invoke("LevelEight",3.0f);
			
		}
	}//Start

	void LevelOne()
	{
		GetComponent<AudioSource>().PlayOneShot(l1_Audio);
		censor.SetActive(true);
		// The clip name must match an animation on policeLevel01's Animation component.
		policeLevel01.GetComponent<Animation>().Play("Walk with carbine aimed");

	}//Level1


	void LevelSeven()
	{
		fire07.SetActive(false);
	}
	void LevelEight()
	{
		 fire08.SetActive(false);
	}
}
