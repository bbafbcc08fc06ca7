/*
 * Responds to the end of the feature pop-up's show and hide animations by setting a finished flag.
 * It also clears both Animator bools, so the parameters no longer ask for either transition.
 * Showing activates panelEvent. Hiding deactivates the pop-up and panelEvent.
 */
using UnityEngine;

public class UnlockFeaturesAnimFinished : MonoBehaviour
{
    public bool UnlockFeatureAnimHasFinished;
    public bool UnlockFeatureReverseAnimHasFinished;

    private UnlockItem ButtonIndex;

    public GameObject featurePopUp;
    public GameObject button1;
    public GameObject button2;
    public GameObject panelEvent;
    // Use this for initialization
    

	void Start () 
    {
	
	}

    public void AnimHasFinished()
    {
        Debug.Log("Unlock feature pop has finished");
        UnlockFeatureAnimHasFinished = true;

        // GetComponent requires an Animator on this same object.
        gameObject.GetComponent<Animator>().SetBool("showFeaturePopUp", false);
        gameObject.GetComponent<Animator>().SetBool("hideFeaturePopUp", false);

        panelEvent.SetActive(true);
               
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("Unlock feature pop up hide finished");
        UnlockFeatureReverseAnimHasFinished = true;

        gameObject.GetComponent<Animator>().SetBool("hideFeaturePopUp", false);
        gameObject.GetComponent<Animator>().SetBool("showFeaturePopUp", false);
        
        featurePopUp.SetActive(false);

        panelEvent.SetActive(false);
    }
}
