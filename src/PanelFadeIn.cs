/*
 * Each time it is enabled, fades the Image alpha to 0.5 over 1.5 seconds, scaled by
 * Time.timeScale.
 */
using UnityEngine;

using UnityEngine.UI;

public class PanelFadeIn : MonoBehaviour {

	void OnEnable () {
		GetComponent<Image>().CrossFadeAlpha (0.5f, 1.5f, false); 
	}
	
    
}//class
