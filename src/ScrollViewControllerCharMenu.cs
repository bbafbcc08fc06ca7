/*
 * Drives a horizontal character carousel. Every frame it measures each character's distance to
 * CenterOfCharScrollView, pauses and hides all characters, then shows the nearest one at full or
 * half alpha and its direct neighbours at half alpha. While no drag or button flag is set, it
 * eases ScrollView toward the nearest character's slot. NextCharacter and PreviousCharacter
 * instead pick a target index, which Update maps to a fixed offset. DragInput and NoDragInput turn
 * snapping off and on and clear the button flags, and a separate check pauses every character
 * animation while FeaturePopUp is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScrollViewControllerCharMenu : MonoBehaviour {

    /// <summary>
    /// The world-space x of this transform is the reference point, and the character nearest to it
    /// counts as selected.
    /// </summary>
    public Transform CenterOfCharScrollView;
    public GameObject[] characters;
    Color[] alphaValues;
    public RectTransform ScrollView;
    /// <summary>
    /// Signed distance per character, centre x minus character x, so it is positive when the
    /// character sits left of the centre. Start replaces whatever array is assigned with six zeros.
    /// </summary>
    public float[] distanceRep;
    /// <summary>
    /// Index the next and previous buttons aim at; Update turns the values 0 to 5 into anchored
    /// offsets of -180 per step.
    /// </summary>
    public int next_position;
    /// <summary>
    /// Absolute form of distanceRep, used to find the minimum. SerializeField shows it in the
    /// Inspector, but Awake resizes it to the character count.
    /// </summary>
    [SerializeField]
    float[] CharDistanceFromCenter;
    float val;
    /// <summary>
    /// Spacing between neighbouring characters, in ScrollView's units, taken from the first two
    /// characters in Start.
    /// </summary>
    int characterDistance;
    /// <summary>
    /// While true, the automatic snap to the nearest character is skipped.
    /// </summary>
    bool dragInput;
    /// <summary>
    /// Index of the character nearest the centre, not a distance. On a tie the highest matching
    /// index wins, because the search loop keeps overwriting it.
    /// </summary>
    public int closestDistance;
    /// <summary>
    /// Target anchored x for button moves. It keeps its last value when next_position falls outside
    /// 0 to 5.
    /// </summary>
    int _position;
    int previous_position;
    bool nextChar;
    bool previousChar;
    bool firstChar, LastChar, otherChar;
    Color opaque;
    Color not_opaque;
    Spine.Skeleton skeleton_ref;
    float skeleton_alpha_temp;

    public GameObject FeaturePopUp;

    void Awake()
    {
        // One distance per character, so the nearest is found among them alone. distanceRep holds
        // six entries, so characters.Length must not exceed six or Update indexes past its end.
        CharDistanceFromCenter = new float[characters.Length];
    }
    // Use this for initialization
    void Start () {

        // The body reads only characters 0 and 1, so each pass computes the same values, and at
        // least two characters are required. Example: local x 0 and 180 give characterDistance
        // 180, the same step the switches in Update hard-code.
        for (int i = 0; i < characters.Length; i++)
        {
            Debug.LogWarning("CHARACTER 1 POSITION IS" + characters[1].transform.localPosition.x);
            Debug.LogWarning("CHARACTER 0 POSITION IS" + characters[0].transform.localPosition.x);
            characterDistance = (int)Mathf.Abs(characters[1].transform.localPosition.x - characters[0].transform.localPosition.x);
           
            // Allocated here, so any Inspector contents are replaced by zeros before Update writes
            // into it.
            distanceRep = new float[6];
            

        }
        

    }

    // Update is called once per frame
    void Update () {
        // The carousel logic runs only while the first character is active in the hierarchy; the
        // FeaturePopUp check further down runs either way.
        if(characters[0].activeInHierarchy)
        {
            for (int i = 0; i < characters.Length; i++)
            {
                // Distances are measured in world space, while LerpToCharacter works on
                // ScrollView's anchored x.
                distanceRep[i] = CenterOfCharScrollView.transform.position.x - characters[i].transform.position.x;
                CharDistanceFromCenter[i] = Mathf.Abs(distanceRep[i]);
                // Every character is first paused and made fully transparent. The selection pass
                // below re-shows only the nearest one and its neighbours, so characters two or
                // more slots away stay invisible.
                characters[i].gameObject.GetComponent<SkeletonAnimation>().timeScale = 0;
                skeleton_ref = characters[i].GetComponent<SkeletonAnimation>().skeleton;
                skeleton_ref.a = 0;

            }

            // Mathf.Min gives the smallest absolute distance. The next loop finds the index
            // holding it by exact float equality, which matches because the same stored values are
            // compared.
            float charMinDistance = Mathf.Min(CharDistanceFromCenter);

            for (int i = 0; i < characters.Length; i++)
            {
                if (charMinDistance == CharDistanceFromCenter[i])

                {

                    closestDistance = i;
                    // Index 0 has no left neighbour, so only character 1 is shown beside it; this
                    // branch also needs at least two characters.
                    if(closestDistance == 0)
                    {
                        characters[closestDistance].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance].GetComponent<SkeletonAnimation>().skeleton;
                        // Full alpha when the CHARACTERS_UNLOCKED preference is 1, or for
                        // pelecan_skeleton in any case; any other centred character shows at half
                        // alpha.
                        if(PlayerPrefs.GetInt("CHARACTERS_UNLOCKED") ==1)
                        {
                            skeleton_ref.a = 1;
                        }
                        else if(characters[closestDistance].name == "pelecan_skeleton")
                        {
                            skeleton_ref.a = 1;
                        }
                        else
                        {
                            skeleton_ref.a = 0.5f;
                        }


                        characters[closestDistance + 1].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance + 1].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance + 1].GetComponent<SkeletonAnimation>().skeleton;
                        // The neighbour is drawn at half alpha whatever its unlock state.
                        skeleton_ref.a = 0.5f;
                      

                    }

                    else if(closestDistance == characters.Length-1)
                    {

                        // Last index: the mirror of the first case, showing only the left
                        // neighbour.
                        characters[closestDistance].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance].GetComponent<SkeletonAnimation>().skeleton;
                        if (PlayerPrefs.GetInt("CHARACTERS_UNLOCKED") == 1)
                        {
                            skeleton_ref.a = 1;
                        }
                        else if (characters[closestDistance].name == "pelecan_skeleton")
                        {
                            skeleton_ref.a = 1;
                        }
                        else
                        {
                            skeleton_ref.a = 0.5f;
                        }


                        characters[closestDistance - 1].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance - 1].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance - 1].GetComponent<SkeletonAnimation>().skeleton;
                        skeleton_ref.a = 0.5f;
                    }


                    else
                    {
                        // Middle index: both neighbours are shown at half alpha, giving three
                        // visible characters.
                        characters[closestDistance].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance].GetComponent<SkeletonAnimation>().skeleton;
                        if (PlayerPrefs.GetInt("CHARACTERS_UNLOCKED") == 1)
                        {
                            skeleton_ref.a = 1;
                        }
                        else if (characters[closestDistance].name == "pelecan_skeleton")
                        {
                            skeleton_ref.a = 1;
                        }
                        else
                        {
                            skeleton_ref.a = 0.5f;
                        }



                        characters[closestDistance + 1].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance + 1].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance + 1].GetComponent<SkeletonAnimation>().skeleton;
                        skeleton_ref.a = 0.5f;
                      

                        characters[closestDistance - 1].GetComponent<SkeletonAnimation>().enabled = true;
                        characters[closestDistance - 1].GetComponent<SkeletonAnimation>().timeScale = 1;
                        skeleton_ref = characters[closestDistance - 1].GetComponent<SkeletonAnimation>().skeleton;
                        skeleton_ref.a = 0.5f;
                       
                    }
                }
            }
            

            // The snap target is the negative slot offset, so nearest index 2 with spacing 180
            // gives -360. The button methods also set dragInput, so during a button move only the
            // switch target below applies.
            if (!dragInput)
            {
                LerpToCharacter(closestDistance * -characterDistance);
            }

            // nextChar and previousChar map next_position the same way. The flags stay set, and
            // the lerp keeps running every frame, until DragInput or NoDragInput clears them.
            if(nextChar)
            {
                switch(next_position)
                {
                    case 0:
                        {
                            _position = 0;
                            break;
                        }
                    case 1:
                        {
                            _position = -180;
                            break;
                        }
                    case 2:
                        {
                            _position = -360;
                            break;
                        }
                    case 3:
                        {
                            _position = -540;
                            break;
                        }
                    case 4:
                        {
                            _position = -720;
                            break;
                        }
                    case 5:
                        {
                            _position = -900;
                            break;
                        }

                }
                LerpToCharacter(_position);
            }
            else if (previousChar)
            {
                switch (next_position)
                {
                    case 0:
                        {
                            _position = 0;
                            break;
                        }
                    case 1:
                        {
                            _position = -180;
                            break;
                        }
                    case 2:
                        {
                            _position = -360;
                            break;
                        }
                    case 3:
                        {
                            _position = -540;
                            break;
                        }
                    case 4:
                        {
                            _position = -720;
                            break;
                        }
                    case 5:
                        {
                            _position = -900;
                            break;
                        }

                }
                LerpToCharacter(_position);
            }

        }

        // Runs after the carousel block, so its timeScale overrides the values set there. While
        // the popup is hidden every character animates at normal speed, including the transparent
        // ones; while it is shown, all of them are paused.
        if (FeaturePopUp.activeInHierarchy)
        {
            for (int i = 0; i < characters.Length; i++)
            {
                characters[i].gameObject.GetComponent<SkeletonAnimation>().timeScale = 0;
            }
        }


        else
        {
            for (int i = 0; i < characters.Length; i++)
            {
                characters[i].gameObject.GetComponent<SkeletonAnimation>().timeScale = 1;
            }
        }




    }

    /// <summary>
    /// Suspends snapping and cancels any button move, leaving next_position at the current nearest
    /// index.
    /// </summary>
    public void DragInput()
    {
        next_position = closestDistance;
        dragInput = true;
        nextChar = false;
        previousChar = false;

    }

    /// <summary>
    /// Resumes snapping to whichever character is nearest on the next Update and cancels any button
    /// move.
    /// </summary>
    public void NoDragInput()
    {
        next_position = closestDistance;
        dragInput = false;
        nextChar = false;
        previousChar = false;
    }

    /// <summary>
    /// Moves the anchored x by a fixed fraction of the remaining gap each frame, so the motion
    /// slows near the target. At 60 fps the factor is about 0.33, so moving from 0 toward -180
    /// lands near -60 on the first frame. Mathf.Lerp clamps the factor to 1, so at 20 fps or slower
    /// it jumps straight to the target.
    /// </summary>
    public void LerpToCharacter(int position)
    {
        float newX = Mathf.Lerp(ScrollView.anchoredPosition.x, position, Time.deltaTime * 20f);
         Vector2 newPosition = new Vector2(newX, ScrollView.anchoredPosition.y);


        ScrollView.anchoredPosition = newPosition;
    }

    /// <summary>
    /// Same easing as the single-argument overload; it also sets the given character's skeleton
    /// alpha to 1, so CharIndex must be a valid character index.
    /// </summary>
    public void LerpToCharacter(int position, int CharIndex)
    {
        float newX = Mathf.Lerp(ScrollView.anchoredPosition.x, position, Time.deltaTime * 20f);
        Vector2 newPosition = new Vector2(newX, ScrollView.anchoredPosition.y);


        ScrollView.anchoredPosition = newPosition;
        characters[CharIndex].GetComponent<SkeletonAnimation>().skeleton.a = 1;
        
    }

    /// <summary>
    /// Targets the character to the right of the current nearest one, and at the last index
    /// next_position stays put. Example: with six characters, nearest 2 becomes 3, which Update
    /// maps to -540.
    /// </summary>
    public void NextCharacter()
    {
        next_position = closestDistance;
        dragInput = true;
        nextChar = true;
        previousChar = false;
        

        if (next_position < characters.Length - 1)
        {
            next_position = next_position + 1;
        }


    }

    /// <summary>
    /// Mirror of NextCharacter, stepping left and stopping at index 0.
    /// </summary>
    public void PreviousCharacter()
    {
        next_position = closestDistance;
        dragInput = true;
        previousChar = true;
        nextChar = false;
       

        if (next_position > 0)
        {
            next_position = next_position - 1;
        }
    }
}
