/*
 * Handles an ordinary door. When a living player in the trigger holds F, it loads DoorScene
 * additively, hides the UI and parks the player at a safe point. Seven seconds later it places the
 * player at the target, shows the UI again and adds 500 stamina.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MoveObjects : MonoBehaviour
{
    public Transform safeTarget;
    public Transform Target;
    public GameObject Player;
    public GameObject CanvaOff;
    public static MoveObjects instance;
    private void Awake(){
        instance = this;
    }

    public void OnTriggerStay(Collider other){
        if(!HealthBar.instance.isDeath && other.gameObject.tag =="Player" && Input.GetKey("f")){
            CanvaOff.SetActive(false);
            SceneManager.LoadScene("DoorScene", LoadSceneMode.Additive);
            MoveObjectToSafe();
            // OpenDoor's waits in DoorScene add up to 7.3 seconds (0.3 + 5.5 + 1.5), so the player
            // is placed just before that scene unloads.
            Invoke("MoveObjectToTaget",7f); 
        }
    }
    public void MoveObjectToSafe(){
        Player.transform.position = safeTarget.position;
    }
    public void MoveObjectToTaget(){
        Player.transform.position = Target.position;
        CanvaOff.SetActive(true);
        StaminaBar.instance.CurrentStamina += 500;
    }
}
