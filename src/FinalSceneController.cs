/*
 * Shows the ending scene that matches a stored integer choice, read from PlayerPrefs under
 * "USER_CHOICE". Awake activates one of six backgrounds and Start activates one of six folk
 * objects, hiding the rest; the same index picks both, so backgrounds[i] pairs with folks[i].
 * BackToMenu replaces the scene with build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalSceneController : MonoBehaviour
{
    /// <summary>
    /// Needs at least six entries, because every case indexes 0 through 5; a shorter array throws
    /// IndexOutOfRangeException when a case runs.
    /// </summary>
    public GameObject[] backgrounds;

    /// <summary>
    /// Indexed by the same stored choice as backgrounds, so element order must match between the
    /// two arrays.
    /// </summary>
    public GameObject[] folks;
    
    /// <summary>
    /// Awake runs before Start, so the background is chosen before the folk object.
    /// </summary>
    void Awake()
    {
        // GetInt returns 0 when the key has never been saved, so a missing choice shows background
        // 0; a value outside 0–5 matches no case and leaves every background as placed in the
        // scene.
        switch(PlayerPrefs.GetInt("USER_CHOICE"))
        {
            case 0:
                // For example, a stored choice of 3 reaches the case that activates only
                // backgrounds[3] and hides indices 0, 1, 2, 4 and 5.
                backgrounds[0].SetActive(true);
                backgrounds[1].SetActive(false);
                backgrounds[2].SetActive(false);
                backgrounds[3].SetActive(false);
                backgrounds[4].SetActive(false);
                backgrounds[5].SetActive(false);
                break;
            case 1:
                backgrounds[0].SetActive(false);
                backgrounds[1].SetActive(true);
                backgrounds[2].SetActive(false);
                backgrounds[3].SetActive(false);
                backgrounds[4].SetActive(false);
                backgrounds[5].SetActive(false);
                break;
            case 2:
                backgrounds[0].SetActive(false);
                backgrounds[1].SetActive(false);
                backgrounds[2].SetActive(true);
                backgrounds[3].SetActive(false);
                backgrounds[4].SetActive(false);
                backgrounds[5].SetActive(false);
                break;
            case 3:
                backgrounds[0].SetActive(false);
                backgrounds[1].SetActive(false);
                backgrounds[2].SetActive(false);
                backgrounds[3].SetActive(true);
                backgrounds[4].SetActive(false);
                backgrounds[5].SetActive(false);
                break;
            case 4:
                backgrounds[0].SetActive(false);
                backgrounds[1].SetActive(false);
                backgrounds[2].SetActive(false);
                backgrounds[3].SetActive(false);
                backgrounds[4].SetActive(true);
                backgrounds[5].SetActive(false);
                break;
            case 5:
                backgrounds[0].SetActive(false);
                backgrounds[1].SetActive(false);
                backgrounds[2].SetActive(false);
                backgrounds[3].SetActive(false);
                backgrounds[4].SetActive(false);
                backgrounds[5].SetActive(true);
                break;
        }

    }

    private void Start()
    {
        // The key is read again here rather than kept from Awake, so both reads agree only if
        // nothing writes the preference in between.
        switch (PlayerPrefs.GetInt("USER_CHOICE"))
        {
            case 0:
                folks[0].SetActive(true);
                folks[1].SetActive(false);
                folks[2].SetActive(false);
                folks[3].SetActive(false);
                folks[4].SetActive(false);
                folks[5].SetActive(false);
                break;
            case 1:
                folks[0].SetActive(false);
                folks[1].SetActive(true);
                folks[2].SetActive(false);
                folks[3].SetActive(false);
                folks[4].SetActive(false);
                folks[5].SetActive(false);
                break;
            case 2:
                folks[0].SetActive(false);
                folks[1].SetActive(false);
                folks[2].SetActive(true);
                folks[3].SetActive(false);
                folks[4].SetActive(false);
                folks[5].SetActive(false);
                break;
            case 3:
                folks[0].SetActive(false);
                folks[1].SetActive(false);
                folks[2].SetActive(false);
                folks[3].SetActive(true);
                folks[4].SetActive(false);
                folks[5].SetActive(false);
                break;
            case 4:
                folks[0].SetActive(false);
                folks[1].SetActive(false);
                folks[2].SetActive(false);
                folks[3].SetActive(false);
                folks[4].SetActive(true);
                folks[5].SetActive(false);
                break;
            case 5:
                folks[0].SetActive(false);
                folks[1].SetActive(false);
                folks[2].SetActive(false);
                folks[3].SetActive(false);
                folks[4].SetActive(false);
                folks[5].SetActive(true);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// LoadScene with an index and no mode loads in single mode, unloading this scene and its
    /// objects.
    /// </summary>
    public void BackToMenu()
    {

        SceneManager.LoadScene(0);

    }

}
