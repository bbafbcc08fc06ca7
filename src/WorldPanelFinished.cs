/*
 * Keeps two opposite flags for the world selection panel's show and hide animations. When hiding
 * ends, both Animator bools are cleared and the panel is deactivated.
 */
using UnityEngine;

public class WorldPanelFinished : MonoBehaviour 
{
    public bool PanelAnimHasFinished;
    public bool PanelReverseAnimHasFinished;
    private Animator WorldPanelAnimator;
    
    public GameObject WorldPanelSelection;
	// Use this for initialization
	void Start () 
    {
        // The Animator is cached here, so Start must run before ReverseAnimHasFinished.
        WorldPanelAnimator = WorldPanelSelection.GetComponent<Animator>(); 
	}
	

    public void AnimHasFinished()
    {
        Debug.Log("World panel anim has finished");
        PanelAnimHasFinished = true;
        PanelReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("World panel reverse anim has finished");
        PanelAnimHasFinished = false;
        PanelReverseAnimHasFinished = true;
        // Clearing both bools leaves the Animator idle for the next show request.
        WorldPanelAnimator.SetBool("ShowPanel", false);
        WorldPanelAnimator.SetBool("HidePanel", false);
        
        WorldPanelSelection.SetActive(false);
    }
}
