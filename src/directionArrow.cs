/*
 * Positions and aims a guide arrow for the saved level. Start moves the parent object to that
 * level's levelNPos marker. Each Update then turns the arrow itself toward a target chosen from
 * flags on Indication: levels 1 to 4 face their destination only while attach is set, levels 5 and
 * 6 face a midpoint or the end, and levels 7 to 10 check a first midpoint, a second midpoint, then
 * the end. A level outside 1 to 10 gets no placement and no aiming.
 */
using UnityEngine;

public class directionArrow : MonoBehaviour {

	/// <summary>
	/// One destination per level; only the slot for the saved level is read, so the others may stay
	/// unassigned in a scene that never uses them.
	/// </summary>
	public GameObject destionation1;
	public GameObject destionation2;
	public GameObject destionation3;
	public GameObject destionation4;
	public GameObject destionation5;
	public GameObject destionation6;
	public GameObject destionation7;
	public GameObject destionation8;
	public GameObject destionation9;
	public GameObject destionation10;

	/// <summary>
	/// Intermediate targets for levels 5 to 10; the names ending in 2 are second midpoints, used
	/// only by levels 7 to 10.
	/// </summary>
	public GameObject mid5;
	public GameObject mid6;
	public GameObject mid7;
	public GameObject mid72;
	public GameObject mid8;
	public GameObject mid82;
	public GameObject mid9;
	public GameObject mid92;
	public GameObject mid10;
	public GameObject mid102;

	/// <summary>
	/// Starting markers whose position and rotation are copied to the parent in Start.
	/// </summary>
	public GameObject level1Pos;
	public GameObject level2Pos;
	public GameObject level3Pos;
	public GameObject level4Pos;
	public GameObject level5Pos;
	public GameObject level6Pos;
	public GameObject level7Pos;
	public GameObject level8Pos;
	public GameObject level9Pos;
	public GameObject level10Pos;



	// Use this for initialization
	void Start () {
		
		Debug.Log ("arrow script");

		// The parent, not this object, is moved, so the arrow's own local offset from its parent
		// is kept.
		if (PlayerPrefs.GetInt ("level") == 1) {
			transform.parent.transform.position = level1Pos.transform.position;
			transform.parent.transform.rotation = level1Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 2) {
			transform.parent.transform.position = level2Pos.transform.position;
			transform.parent.transform.rotation = level2Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 3) {
			transform.parent.transform.position = level3Pos.transform.position;
			transform.parent.transform.rotation = level3Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 4) {
			transform.parent.transform.position = level4Pos.transform.position;
			transform.parent.transform.rotation = level4Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 5) {
			transform.parent.transform.position = level5Pos.transform.position;
			transform.parent.transform.rotation = level5Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 6) {
			transform.parent.transform.position = level6Pos.transform.position;
			transform.parent.transform.rotation = level6Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 7) {
			transform.parent.transform.position = level7Pos.transform.position;
			transform.parent.transform.rotation = level7Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 8) {
			transform.parent.transform.position = level8Pos.transform.position;
			transform.parent.transform.rotation = level8Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 9) {
			transform.parent.transform.position = level9Pos.transform.position;
			transform.parent.transform.rotation = level9Pos.transform.rotation;
		}
		
		if (PlayerPrefs.GetInt ("level") == 10) {
			transform.parent.transform.position = level10Pos.transform.position;
			transform.parent.transform.rotation = level10Pos.transform.rotation;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// The saved level is read again for every check each frame, so changing it during play
		// changes the target at once; when attach is false on levels 1 to 4 no LookAt runs and the
		// arrow keeps its last rotation.
		if (PlayerPrefs.GetInt ("level") == 1 && (Indication.attach)) {
			transform.LookAt(destionation1.transform);
		}
		if (PlayerPrefs.GetInt ("level") == 2 && (Indication.attach)) {
			transform.LookAt(destionation2.transform);
		}
		if (PlayerPrefs.GetInt ("level") == 3 && (Indication.attach)) {
			transform.LookAt (destionation3.transform);
		}
		if (PlayerPrefs.GetInt ("level") == 4 && (Indication.attach)) {
			transform.LookAt (destionation4.transform);
		}
		if (PlayerPrefs.GetInt ("level") == 5) {
		

			// The midpoint is checked first, so if both midActive and endActive are set the arrow
			// faces the midpoint.
			if(Indication.midActive) {
				transform.LookAt(mid5.transform);
				
			} else if (Indication.endActive) {
				transform.LookAt (destionation5.transform);
			}
		}
		
		if (PlayerPrefs.GetInt ("level") == 6) {
			if(Indication.midActive) {
				transform.LookAt(mid6.transform);
				
			} else if (Indication.endActive) {
				transform.LookAt (destionation6.transform);
			}
		}
		
		if (PlayerPrefs.GetInt ("level") == 7) {

			// Priority is midActive, then midActive2, then endActive; with none set the arrow
			// stays as it was.
			if(Indication.midActive) {
				transform.LookAt(mid7.transform);
				
			} 
			else if (Indication.midActive2) {
				transform.LookAt(mid72.transform);
			}

			else if (Indication.endActive) {
				transform.LookAt (destionation7.transform);
			}
		}
		
		if (PlayerPrefs.GetInt ("level") == 8) {
			if(Indication.midActive) {
				transform.LookAt(mid8.transform);
				
			} 

			else if (Indication.midActive2) {
				transform.LookAt(mid82.transform);
			}

			else if (Indication.endActive) {
				transform.LookAt (destionation8.transform);
			}
		}
		
		if (PlayerPrefs.GetInt ("level") == 9) {
			if(Indication.midActive) {
				transform.LookAt(mid9.transform);
				
			} 

			else if (Indication.midActive2) {
				transform.LookAt(mid92.transform);
			}

			else if (Indication.endActive) {
				transform.LookAt (destionation9.transform);
			}
		}
		// Same three-step order as levels 7 to 9.
		if (PlayerPrefs.GetInt ("level") == 10) {

			if(Indication.midActive) {
				transform.LookAt(mid10.transform);
				
			} 
			else if (Indication.midActive2) {
				transform.LookAt(mid102.transform);
			}
				else if (Indication.endActive) {
				transform.LookAt (destionation10.transform);
			}
		}
		
		
		
	}
}
