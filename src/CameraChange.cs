/*
 * Swaps the active view when the player enters this trigger, by hiding one camera object and
 * showing another.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour
{
    public GameObject FromCamera;
    public GameObject ToCamera;
    public int cameraNumber;
    
    void Start(){
        cameraNumber = 1;
    }

    private void OnTriggerEnter(Collider other){
        // Only colliders tagged Player cause the swap, and the swap runs in one direction only.
        if(other.tag =="Player"){
            Debug.Log("change");
            FromCamera.SetActive(false);
            ToCamera.SetActive(true);
        }
    }
 
}
