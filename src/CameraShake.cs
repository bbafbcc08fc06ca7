using UnityEngine;

public class CameraShake : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }
}
