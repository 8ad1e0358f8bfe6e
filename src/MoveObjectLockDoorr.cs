/*
 * A door that only ever shows the locked cutscene. It responds to F only while the bedroom key is
 * missing, and it returns the player after 6.5 seconds. Once that key is held, the press does
 * nothing here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveObjectLockDoorr : MonoBehaviour
{
    public Transform safeTarget;
    public Transform Target;
    public Transform returnTarget;
    public GameObject Player;
    public GameObject ColLock;
    public GameObject CanvaOff;

    public static MoveObjectLockDoorr instance;
    private void Awake(){
        instance = this;
    }

    void Start()
    {
        
    }
    public void OnTriggerStay(Collider other){
        // All four conditions must hold on the same physics step. With the bedroom key collected,
        // the trigger ignores F entirely.
        if(!HealthBar.instance.isDeath && other.gameObject.tag =="Player" && Input.GetKey("f") && KeySystem.instance.keyItemBedroom == false){

            //Missing key
            CanvaOff.SetActive(false);
            SceneManager.LoadScene("LockDoorScene", LoadSceneMode.Additive);
            MoveObjectToSafe();
            // LockDoor's scene unloads after 4.8 seconds, so the player is moved back after the
            // cutscene ends.
            Invoke("MoveObjectToreturnTaget",6.5f);
           
        }
    }
    public void MoveObjectToSafe(){
        Player.transform.position = safeTarget.position;
    }
    public void MoveObjectToTaget(){
        Player.transform.position = Target.position;
        CanvaOff.SetActive(true);
        StaminaBar.instance.CurrentStamina += 500;
        ColLock.SetActive(false);
         
    } 
    /// <summary>
    /// Returns the player to returnTarget, shows the UI again and adds 500 stamina, which
    /// StaminaBar caps later.
    /// </summary>
    public void MoveObjectToreturnTaget(){
        Player.transform.position = returnTarget.position;
        CanvaOff.SetActive(true);
        StaminaBar.instance.CurrentStamina += 500;
    }
}
