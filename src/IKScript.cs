using UnityEngine;
/// <summary>
/// Moves the left hand toward LHandPos1 during the Animator's IK pass.
/// </summary>
public class IKScript : MonoBehaviour {
    public Animator animator;
    public Transform LHandPos1;
    public float LHandWeight;
    void Start () {
        //Obtain the Animator component
        animator = GetComponent<Animator>();      
    }
    void OnAnimatorIK(int layerIndex) {
        // Read from the Animator parameter each pass, so clips and transitions decide how strongly
        // the hand follows.
        LHandWeight = animator.GetFloat("LHandWeight");

        //Set the left hand target position and its weight
        animator.SetIKPosition(AvatarIKGoal.LeftHand, LHandPos1.position);
        animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, LHandWeight);
    }     
}
