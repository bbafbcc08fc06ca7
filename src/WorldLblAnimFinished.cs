/*
 * Tracks whether the world label was last shown or hidden, keeping the two flags opposite.
 */
using UnityEngine;

public class WorldLblAnimFinished : MonoBehaviour
{

    public bool WorldLblAnimHasFinished;
    public bool WorldLblRvrsAnimHasFinished;
    public GameObject WorldLbl;

    private Animator WorldLblAnimator;
	// Use this for initialization
	void Start () 
    {
        // This must run before ReverseAnimHasFinished, which uses the cached Animator.
        WorldLblAnimator = WorldLbl.GetComponent<Animator>();
	}
	

    public void AnimHasFinished()
    {
        WorldLblAnimHasFinished = true;
        WorldLblRvrsAnimHasFinished = false;
        
    }

    public void ReverseAnimHasFinished()
    {
        WorldLblAnimHasFinished = false;
        WorldLblRvrsAnimHasFinished = true;

        // Resetting both bools stops either transition from firing again when the label is
        // reactivated.
        WorldLblAnimator.SetBool("Show", false);
        WorldLblAnimator.SetBool("Hide", false);
        WorldLbl.SetActive(false);
    }
}
