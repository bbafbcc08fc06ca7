/*
 * Shifts each background transform sideways by a fixed step every frame, smaller the farther back
 * it sits on z. Start caches the main camera and turns each background's depth into a scale, and
 * LateUpdate divides a constant step by that scale. A static helper sets Unity's global time
 * scale.
 */
using UnityEngine;
using Prime31;

public class Parralax : MonoBehaviour
{

    public Transform[] backgrounds;
    private float[] parralaxScales;
    public float smoothing;

    private Transform cam;
    private Vector3 previousCamPos;


    void Start()
    {
        cam = Camera.main.transform;
        previousCamPos = cam.position;

        parralaxScales = new float[backgrounds.Length];
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Scale is the negated depth: z = -2 gives 2, so the step is -0.4 / 2 * 0.8 = -0.16
            // units per frame, while z = -4 gives -0.08. A positive z turns the motion rightward.
            parralaxScales[i] = backgrounds[i].position.z * -1;
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < backgrounds.Length; i++)
        {
            if (ChooseSongManager2.startedLevel == true && HeroController2Buttons.pause == false && HeroController2Buttons.gameover == false)
            {
                float parralax = (-0.4f * (1 / parralaxScales[i])) * 0.8f;        
                float backgroundTargetPosX = backgrounds[i].position.x + parralax;

                Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);

                backgrounds[i].position = backgroundTargetPos;   
            }
            else if(HeroController2Buttons.pause == false)
            {
                    float parralax = (-0.4f * (1 / parralaxScales[i])) * 0.8f;          

                    float backgroundTargetPosX = backgrounds[i].position.x + parralax;

                    Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);

                    backgrounds[i].position = backgroundTargetPos;                    
                
            }
           
        }
        previousCamPos = cam.position;         
    }

    /// <summary>
    /// The per-frame step above ignores deltaTime, so this time scale does not slow the
    /// backgrounds.
    /// </summary>
    public static void setTimeScale(float time)
    {
        Time.timeScale = time;
    }
}
