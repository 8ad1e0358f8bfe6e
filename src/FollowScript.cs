/*
 * Moves this object toward targetObj by at most moveSpeed units per second, stopping exactly on
 * it.
 */
using UnityEngine;

public class FollowScript : MonoBehaviour
{
    public Transform targetObj;
    public int moveSpeed;

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, targetObj.position, moveSpeed * Time.deltaTime);
    }


}
