/*
 * Teleports the player to a fixed point on every physics step that a living player spends inside
 * this trigger.
 */
using UnityEngine;

public class ChangePosition : MonoBehaviour
{
    public GameObject Player;
    public Transform targetPosition;
    public static ChangePosition instance;
    private void Awake(){
        instance = this;
    }
    public void OnTriggerStay(Collider other){
        // Reads the shared HealthBar instance, so HealthBar.instance must already be set. A dead
        // player is left where they are.
        if(!HealthBar.instance.isDeath && other.gameObject.tag =="Player"){
            Player.transform.position = targetPosition.position;
        }
    }
}
