/*
 * Makes an AudioSource on the same object flicker in volume by a random step every tenth of a
 * second.
 */
using UnityEngine;

public class ChangeAudioVolume : MonoBehaviour {

	private float volumeVar;
	
	void Start() 
	{
		InvokeRepeating("Change", 0.0f, 0.1f);
	}
	
	void Change()
	{
		int volume = Random.Range (0, 6);
		if (volume == 0) {volumeVar = volumeVar + 0.1f;}
		if (volume == 1) {volumeVar = volumeVar + 0.2f;}
		if (volume == 2) {volumeVar = volumeVar + 0.3f;}
		if (volume == 3) {volumeVar = volumeVar - 0.1f;}
		if (volume == 4) {volumeVar = volumeVar - 0.3f;}
		if (volume == 5) {volumeVar = volumeVar - 0.2f;}
		// Out-of-range values bounce inward rather than clamp: 0.95 + 0.3 = 1.25 becomes 0.9, and
		// -0.2 becomes 0.1.
		if (volumeVar < 0) {volumeVar = 0.1f;} else if (volumeVar > 1) {volumeVar = 0.9f;}
		GetComponent<AudioSource>().volume = volumeVar;
	}
	
}
