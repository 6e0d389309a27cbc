using UnityEngine;

public class LayerMaskExampleScript : MonoBehaviour
{
    Animator animator;
    public float weight;
    public float startTime;
    public float timer;
    public bool  timerBool = true;
    void Start(){
        animator = GetComponent<Animator>();
        startTime = Time.time;
    }

    void Update(){

        //To shorten the amount of time it takes for the Player to Lose Haul(Aiming To Vulnerable) AND FOR The Lost Haul(Vulnerable To Aiming) LAYER TO KICK IN AFTER THE PLAYER DIES
        if (weight == 1 && timerBool == true) {
			// Lerp clamps t at 1, so weight lands exactly on 1 or 0 and these exact checks flip
			// the fade direction.
			startTime = Time.time;
			timerBool = false;
		}
   
		if (weight == 0 && timerBool == false) {
			startTime = Time.time;
			timerBool = true;
		}

        // Scaled by 0.7, so each full fade takes about 1.43 seconds (1 / 0.7).
        timer = (Time.time - startTime) * 0.7f;

        if (timerBool == true) {
			weight = Mathf.Lerp (0.0f, 1.0f, timer);
		} else {
			weight = Mathf.Lerp (1.0f, 0.0f, timer);
		}

        animator.SetLayerWeight(1, weight);
        
    }
}
