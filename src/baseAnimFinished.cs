/*
 * Tracks whether baseLbl's forward or reverse animation finished last, in two opposite flags.
 * After the reverse one it clears the Show and Hide bools on the Animator cached in Start and
 * deactivates baseLbl.
 */
using UnityEngine;

public class baseAnimFinished : MonoBehaviour {

    public bool baseAnimHasFinished = false;
    public bool baseReverseAnimHasFinished = false;


    public GameObject baseLbl;
    private Animator baseLblAnimator;




	// Use this for initialization
	void Start () {
        baseLblAnimator = baseLbl.GetComponent<Animator>();
        
	}


   public void AnimHasFinished()
    {
        Debug.Log("baseLbl animation completed with success !!" );
        baseAnimHasFinished = true;
        baseReverseAnimHasFinished = false;


    }

    public void ReverseAnimHasFinished()
    {

        Debug.Log("basLbl reverse animation has completed with success !!");
        baseAnimHasFinished = false;
        baseReverseAnimHasFinished = true;


        baseLblAnimator.SetBool("Show", false);
        baseLblAnimator.SetBool("Hide", false);
        // Deactivated only after both bools are reset, leaving the label hidden with neither state
        // requested.
        baseLbl.SetActive(false);
    }


   


}
