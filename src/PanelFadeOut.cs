/*
 * Each time it is enabled, fades the Image alpha to 0 over one second, scaled by Time.timeScale.
 */
using UnityEngine;

using UnityEngine.UI;

public class PanelFadeOut : MonoBehaviour {

	void OnEnable () {
		GetComponent<Image>().CrossFadeAlpha (0, 1f, false); 
	}
	
    
}//class
