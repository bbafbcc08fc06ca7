/*
 * Each frame the camera copies the target's x position and keeps its own y and z, so it follows
 * only horizontally.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject targetObject;

    void Start(){
        
    }

    void Update(){
        
        float targetX = targetObject.transform.position.x;
        Vector3 newPos;

        newPos.x = targetX;
        newPos.y = transform.position.y;

        newPos.z = transform.position.z;
        transform.position = newPos;

    }
}
