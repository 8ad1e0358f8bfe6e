/*
 * When a living player in this trigger holds F, it loads the named scene additively, hides the UI
 * and parks the player at a safe point. Ten seconds later it moves the player to the target, shows
 * the UI again and adds 500 stamina.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveObjectLadder : MonoBehaviour
{
    public Transform safeTarget;
    public Transform Target;
    public GameObject Player;
    public string Scenename;
    public GameObject CanvaOff;

    public static MoveObjectLadder instance;
    private void Awake(){
        instance = this;
    }

    public void OnTriggerStay(Collider other){
        if(!HealthBar.instance.isDeath && other.gameObject.tag =="Player" && Input.GetKey("f")){
            CanvaOff.SetActive(false);
            SceneManager.LoadScene(Scenename, LoadSceneMode.Additive);
            MoveObjectToSafe();
            // The delayed call is found by its method name, so renaming MoveObjectToTaget stops it
            // from running.
            Invoke("MoveObjectToTaget",10f);
        }
    }
    public void MoveObjectToSafe(){
        Player.transform.position = safeTarget.position;
    }
    public void MoveObjectToTaget(){
        Player.transform.position = Target.position;
        CanvaOff.SetActive(true);
        // StaminaBar clamps anything above MaxStamina on its next Update.
        StaminaBar.instance.CurrentStamina += 500;
    }
}
