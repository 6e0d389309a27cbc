using UnityEngine;

public class dontDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this object alive across scene loads; repeat calls have the same effect.
		DontDestroyOnLoad(this.gameObject);
	}
}
