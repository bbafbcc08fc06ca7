using UnityEngine;
using Prime31;

public class ScrollScript : MonoBehaviour
{
    public float speed;
    public GameObject gameObject;

    MeshRenderer renderer;

    // Use this for initialization
    void Start ()
    {
        // Reads the MeshRenderer from the assigned object field, not necessarily this component's
        // own object.
        renderer = gameObject.GetComponent<MeshRenderer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(ChooseSongManager2.startedLevel == true)
        {
           
            // Offset grows with total elapsed time, so the texture jumps to the current phase when
            // the level starts rather than resuming.
            renderer.material.mainTextureOffset = new Vector2(Time.time * speed, 0);
        } 
    }
}
