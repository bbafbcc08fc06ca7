/*
 * Drives a horizontal carousel of four world buttons. Every frame it measures each button's
 * distance from a centre marker, shows only the nearest button and its neighbours, dims the
 * neighbours, and enables every ActiveWorlds entry except the centred one. While no drag is
 * active, the content eases toward the centred button's slot. Next and Previous pick a
 * neighbouring index in next_pos and keep easing toward its fixed slot until DragInput or
 * NoDragInput clears the request. MusicButtonPressed can stop the centred button from taking
 * clicks.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScrollViewController : MonoBehaviour
{
    public RectTransform CenterOfScrollView;
    public Button[] worlds;
    public GameObject[] ActiveWorlds;
    public RectTransform ScrollView;
    public float[] distanceRep;
    /// <summary>
    /// Target world index for Next and Previous, from 0 to 3, which Update maps to a fixed scroll
    /// offset.
    /// </summary>
    public int next_pos;

    private int _position;
    private float[] ButtonDistanceFromCenter;
    private float val;
    private int buttonDistance;
    private bool dragInput;
    /// <summary>
    /// An index rather than a distance: the world button nearest the centre marker, recomputed
    /// every Update.
    /// </summary>
    public int closestDistance;
    private bool nextWorld;
    private bool previousWorld;
    private Color color1, color2, color3, color4;

    Controller controllerinstance;

    /// <summary>
    /// When true, the centred world is shown but not clickable. Only MusicButtonPressed sets it.
    /// </summary>
    bool make_btns_interactable;
    void Awake()
    {
        // Looked up only on this same GameObject. A missing Controller is logged but does not stop
        // the script.
        controllerinstance = gameObject.GetComponent<Controller>();

        if (controllerinstance == null)
        {
            Debug.LogError("controllerinstance is null");
        }
    }

    void Start()
    {
        // Sized for four worlds, matching the four cases Update handles.
        ButtonDistanceFromCenter = new float[4];
        // Slot spacing comes from the first two buttons' anchored x, truncated to int: buttons at
        // 0 and 300 give 300. Needs at least two worlds.
        buttonDistance = (int)Mathf.Abs(worlds[1].GetComponent<RectTransform>().anchoredPosition.x - worlds[0].GetComponent<RectTransform>().anchoredPosition.x);

        // Replaces any array assigned in the Inspector.
        distanceRep = new float[4];
    }


    void Update()
    {

        for (int i = 0; i < worlds.Length; i++)
        {
            // Signed world-space offset from the centre marker. A positive value means the button
            // lies left of centre.
            distanceRep[i] = CenterOfScrollView.GetComponent<RectTransform>().position.x - worlds[i].GetComponent<RectTransform>().position.x;

            ButtonDistanceFromCenter[i] = Mathf.Abs(distanceRep[i]);

            // Hides and locks every button first, so only the ones re-enabled below stay visible.
            // Inactive buttons keep their transforms, so the next frame still measures them.
            worlds[i].gameObject.SetActive(false);
            worlds[i].interactable = false;
        }

        // On an exact tie, every tied index passes the check below, and the last one ends up in
        // closestDistance.
        float minDistance = Mathf.Min(ButtonDistanceFromCenter);

        for (int k = 0; k < worlds.Length; k++)
        {
            if (minDistance == ButtonDistanceFromCenter[k])
            {
                closestDistance = k;

                // The first world has no left neighbour, so only it and world 1 are shown, with
                // world 1 at 0.4 alpha.
                if (closestDistance == 0)
                {
                    // The layout is the same either way. The flag only decides whether the centred
                    // button accepts clicks.
                    if (make_btns_interactable == true)
                    {
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = false;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);
                        worlds[closestDistance + 1].gameObject.SetActive(true);
                        worlds[closestDistance + 1].interactable = false;
                        worlds[closestDistance + 1].image.color = new Color(255, 255, 255, 0.4f);
                    }
                    else
                    {
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = true;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);
                        worlds[closestDistance + 1].gameObject.SetActive(true);
                        worlds[closestDistance + 1].interactable = false;
                        worlds[closestDistance + 1].image.color = new Color(255, 255, 255, 0.4f);
                    }
                  
                }
                else if (closestDistance == worlds.Length - 1)
                {
                    if (make_btns_interactable == true)
                    {
                        worlds[closestDistance - 1].gameObject.SetActive(true);
                        worlds[closestDistance - 1].interactable = false;
                        worlds[closestDistance - 1].image.color = new Color(255, 255, 255, 0.4f);
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = false;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);

                    }
                    else
                    {
                        worlds[closestDistance - 1].gameObject.SetActive(true);
                        worlds[closestDistance - 1].interactable = false;
                        worlds[closestDistance - 1].image.color = new Color(255, 255, 255, 0.4f);
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = true;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);
                    }
                    
                }
                else
                {
                    // Middle worlds show both neighbours dimmed around the fully opaque centred
                    // button.
                    if (make_btns_interactable == true)
                    {
                        worlds[closestDistance - 1].gameObject.SetActive(true);
                        worlds[closestDistance - 1].interactable = false;
                        worlds[closestDistance - 1].image.color = new Color(255, 255, 255, 0.4f);
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = false;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);
                        worlds[closestDistance + 1].gameObject.SetActive(true);
                        worlds[closestDistance + 1].interactable = false;
                        worlds[closestDistance + 1].image.color = new Color(255, 255, 255, 0.4f);
                    }
                    else
                    {
                        worlds[closestDistance - 1].gameObject.SetActive(true);
                        worlds[closestDistance - 1].interactable = false;
                        worlds[closestDistance - 1].image.color = new Color(255, 255, 255, 0.4f);
                        worlds[closestDistance].gameObject.SetActive(true);
                        worlds[closestDistance].interactable = true;
                        worlds[closestDistance].image.color = new Color(255, 255, 255, 1);
                        worlds[closestDistance + 1].gameObject.SetActive(true);
                        worlds[closestDistance + 1].interactable = false;
                        worlds[closestDistance + 1].image.color = new Color(255, 255, 255, 0.4f);
                    }
                }

                // Hides the ActiveWorlds entry that matches the centred index and shows the other
                // three. For example, centred 2 leaves 0, 1 and 3 active.
                switch (closestDistance)
                {
                    case 0:
                        ActiveWorlds[0].SetActive(false);
                        ActiveWorlds[1].SetActive(true);
                        ActiveWorlds[2].SetActive(true);
                        ActiveWorlds[3].SetActive(true);
                        break;
                    case 1:
                        ActiveWorlds[0].SetActive(true);
                        ActiveWorlds[1].SetActive(false);
                        ActiveWorlds[2].SetActive(true);
                        ActiveWorlds[3].SetActive(true);
                        break;
                    case 2:
                        ActiveWorlds[0].SetActive(true);
                        ActiveWorlds[1].SetActive(true);
                        ActiveWorlds[2].SetActive(false);
                        ActiveWorlds[3].SetActive(true);
                        break;
                    case 3:
                        ActiveWorlds[0].SetActive(true);
                        ActiveWorlds[1].SetActive(true);
                        ActiveWorlds[2].SetActive(true);
                        ActiveWorlds[3].SetActive(false);
                        break;
                }
            }
        }
        // Snap: while not dragging, ease toward the centred button's slot. Index 2 with a spacing
        // of 300 targets -600.
        if (!dragInput)
        {

            LerpToButton(closestDistance * -buttonDistance);
        }

        // The flag stays set until DragInput or NoDragInput, so this eases toward the chosen slot
        // every frame. With dragInput false, the snap above also runs in the same frame.
        if (nextWorld == true)
        {
            Debug.Log("Next button has pressed !!!");
            // Slots are fixed multiples of -300 for indices 0 to 3. Any other next_pos keeps the
            // previous _position.
            switch (next_pos)
            {
                case 0:
                    _position = 0;
                    break;
                case 1:
                    _position = -300;
                    break;
                case 2:
                    _position = -600;
                    break;
                case 3:
                    _position = -900;
                    break;
            }
            LerpToButton(_position);
        }

        else if (previousWorld == true)
        {
            Debug.Log("Previous button has pressed !!!");
            // Same mapping as the Next branch; only the log message and the flag differ.
            switch (next_pos)
            {
                case 0:
                    _position = 0;
                    break;
                case 1:
                    _position = -300;
                    break;
                case 2:
                    _position = -600;
                    break;
                case 3:
                    _position = -900;
                    break;
            }
            LerpToButton(_position);
            
        }
    }

    /// <summary>
    /// Called when a drag starts. It suspends snapping and cancels any pending Next or Previous
    /// move, so neither fights the drag.
    /// </summary>
    public void DragInput()
    {
        next_pos = closestDistance;
        dragInput = true;
        nextWorld = false;
        previousWorld = false;

        Debug.LogError("FROM DRAGINPUT()" + next_pos);
    }
    /// <summary>
    /// Called when a drag ends. It turns snapping back on toward whichever world is now nearest and
    /// cancels pending button moves.
    /// </summary>
    public void NoDragInput()
    {
        next_pos = closestDistance;
        dragInput = false;
        nextWorld = false;
        previousWorld = false;

        Debug.LogError("FROM NODRAGINPUT()" + next_pos);
    }
    /// <summary>
    /// Moves only x, covering deltaTime × 20 of the remaining gap per call: about a third at 60
    /// fps, which gives an easing curve. Mathf.Lerp clamps the fraction to 1 once a frame takes 50
    /// ms or more, and then the view jumps straight to the target.
    /// </summary>
    public void LerpToButton(int position)
    {
        float val = Mathf.Lerp(ScrollView.anchoredPosition.x, position, Time.deltaTime * 20f);
        Vector2 newPosition = new Vector2(val, ScrollView.anchoredPosition.y);
        ScrollView.anchoredPosition = newPosition;
    }

    /// <summary>
    /// Starts from the currently centred world and steps right, holding at the last index: with
    /// four worlds, centred 3 stays 3.
    /// </summary>
    public void MoveToNextWorld()
    {
        next_pos = closestDistance;

        Debug.LogError("MoveToNextWorld pressed !!!!");

        if (next_pos < worlds.Length - 1)
        {
            next_pos++;
        }
        
        nextWorld = true;
        previousWorld = false;
    }

    /// <summary>
    /// Mirror of MoveToNextWorld, holding at index 0.
    /// </summary>
    public void MoveToPreviousWorld()
    {
        next_pos = closestDistance;

        Debug.LogError("MoveToPreviousWorld pressed !!!! ");
        if (next_pos > 0)
        {
            next_pos--;
        }
        
        previousWorld = true;
        nextWorld = false;
    }

    /// <summary>
    /// Private. When status is true, Update shows the centred world button but leaves it
    /// non-interactable.
    /// </summary>
    void MusicButtonPressed(bool status)
    {
        Debug.LogError("^^^^^^^^^^^^^^^^^^^^^^");
        make_btns_interactable = status;    
    }



}
