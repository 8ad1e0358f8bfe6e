/*
 * Handles the F press at the bedroom door. With the bedroom key it plays the opening scene and,
 * after 8.5 seconds, puts the player past the door and swaps the locked collider for the open one.
 * Without the key it plays the locked scene and, after 6.5 seconds, sends the player to a return
 * point. Both paths hide the UI, park the player at a safe point, then restore the UI and add 500
 * stamina.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveObjectLockDoor : MonoBehaviour
{
    public Transform safeTarget;
    public Transform Target;
    public Transform returnTarget;
    public GameObject Player;
    public GameObject ColLock;
    public GameObject ColOpen;
    public GameObject CanvaOff;

    public static MoveObjectLockDoor instance;
    private void Awake(){
        instance = this;
    }

    void Start()
    {
        // The open collider starts hidden, and only the key path turns it on.
        ColOpen.SetActive(false);
    }
    public void OnTriggerStay(Collider other){
        if(!HealthBar.instance.isDeath && other.gameObject.tag =="Player" && Input.GetKey("f")){
            //Correct key
            if(KeySystem.instance.keyItemBedroom == true){
                CanvaOff.SetActive(false);
                SceneManager.LoadScene("OpenDoorScene", LoadSceneMode.Additive);
                MoveObjectToSafe();
                // OpenLockDoor's waits add up to 9.5 seconds, so the player is moved about a
                // second before that scene unloads itself.
                Invoke("MoveObjectToTaget",8.5f);
            }

            //Missing key
            if(KeySystem.instance.keyItemBedroom == false){
                CanvaOff.SetActive(false);
                SceneManager.LoadScene("LockDoorScene", LoadSceneMode.Additive);
                MoveObjectToSafe();
                // LockDoor's sequence lasts 4.8 seconds, so the player returns after the locked
                // scene has already unloaded.
                Invoke("MoveObjectToreturnTaget",6.5f);
            }
        }
    }
    public void MoveObjectToSafe(){
        Player.transform.position = safeTarget.position;
    }
    public void MoveObjectToTaget(){
        Player.transform.position = Target.position;
        CanvaOff.SetActive(true);
        StaminaBar.instance.CurrentStamina += 500;
        // This swap happens only on the key path; the return path leaves both colliders as they
        // were.
        ColLock.SetActive(false);
        ColOpen.SetActive(true); 
    } 
    public void MoveObjectToreturnTaget(){
        Player.transform.position = returnTarget.position;
        CanvaOff.SetActive(true);
        StaminaBar.instance.CurrentStamina += 500;
    }
}
