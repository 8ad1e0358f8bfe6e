/*
 * Turns this object each frame to face the target, whenever a target is assigned.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if(target != null){
            transform.LookAt(target);
        }
    }
}
