/*
 * Runs a two-panel horizontal pager. Each frame it finds the panel nearest a centre marker, keeps
 * only that panel active, and, when not dragging, eases the scroll content toward that panel's
 * slot. NextPanel and PreviousPanel choose a neighbouring index and set dragInput, so the snap
 * pauses and the view eases to a fixed slot of 0 or -700. DragInput and NoDragInput clear those
 * requests, and NoDragInput brings snapping back.
 */
using UnityEngine;

public class ScrollViewControllerAbout : MonoBehaviour {

    public Transform CenterOfScrollView;
    public GameObject[] panels;
    public RectTransform scrollview;
    public int next_pos;

    private float[] panelDistanceFromCenter;
    private float val;
    private int panelsDistance;
    private bool dragInput;
    private int closestDistance;
    private int _position;
    private bool previousPanel;
    private bool nextPanel;

    // Use this for initialization
    void Start()
    {
        // Sized for exactly two panels. The show and hide logic below also handles only indices 0
        // and 1.
        panelDistanceFromCenter = new float[2];
        // Spacing comes from the panels' local x, truncated to int. Panels at 0 and 700 give 700,
        // so panel 1 snaps to -700.
        panelsDistance = (int)Mathf.Abs(panels[1].transform.localPosition.x - panels[0].transform.localPosition.x);
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < panels.Length; i++)
        {

            panelDistanceFromCenter[i] = Mathf.Abs(CenterOfScrollView.transform.position.x - panels[i].transform.position.x);
        }

        float minDistance = Mathf.Min(panelDistanceFromCenter);

        for (int k = 0; k < panels.Length; k++)
        {
            if (minDistance == panelDistanceFromCenter[k])
            {
                closestDistance = k;
                // Only the nearest panel stays active. Inactive panels keep their transforms, so
                // the next frame still measures them.
                if (closestDistance == 0)
                {
                    panels[0].SetActive(true);
                    panels[1].SetActive(false);
                }
                else if(closestDistance == 1)
                {
                    panels[0].SetActive(false);
                    panels[1].SetActive(true);
                }
            }
        }
        if (!dragInput)
        {
            // Snap toward the nearest panel's slot while not dragging.
            LerpToPanel(closestDistance * -panelsDistance);
        }
        // NextPanel and PreviousPanel set dragInput, so snapping is off and only this fixed target
        // drives the view until a drag event clears the flags.
        if (nextPanel == true)
        {
            switch (next_pos)
            {
                case 0:
                    _position = 0;
                    break;
                case 1:
                    _position = -700;
                    break;
            }
            LerpToPanel(_position);
        }
        else if (previousPanel == true)
        {
            switch (next_pos)
            {
                case 0:
                    _position = 0;
                    break;
                case 1:
                    _position = -700;
                    break;
            }
            LerpToPanel(_position);
        }
    }

    public void DragInput()
    {
        next_pos = closestDistance;
        dragInput = true;
        nextPanel = false;
        previousPanel = false;
    }
    public void NoDragInput()
    {
        next_pos = closestDistance;
        dragInput = false;
        nextPanel = false;
        previousPanel = false;
    }
    /// <summary>
    /// Steps from the nearest panel to the next one and holds at the last. Setting dragInput stops
    /// the snap from pulling the view back.
    /// </summary>
    public void NextPanel()
    {
        next_pos = closestDistance;
        dragInput = true;
        nextPanel = true;
        previousPanel = false;
        if (next_pos < panels.Length - 1)
        {
            next_pos++;
        }

    }
    public void PreviousPanel()
    {
        next_pos = closestDistance;
        dragInput = true;
        nextPanel = false;
        previousPanel = true;
        if (next_pos > 0)
        {
            next_pos--;

        }
    }

    /// <summary>
    /// Same easing as the world scroller: each call covers deltaTime × 20 of the remaining x gap.
    /// </summary>
    public void LerpToPanel (int position)
    {
        float val = Mathf.Lerp(scrollview.anchoredPosition.x, position, Time.deltaTime * 20f);
        Vector2 newPosition = new Vector2(val, scrollview.anchoredPosition.y);
        scrollview.anchoredPosition = newPosition;
    }
}
