/*
 * Turns player state into footstep and hurt sounds each frame, reading HealthBar, PickupSystem and
 * PlayerControl. The checks run in order and later ones win: running overrides walking, and not
 * moving silences both.
 */
using UnityEngine;

public class PlayerSound : MonoBehaviour
{
    public AudioSource stepGrass;
    public AudioSource runGrass;
    public AudioSource getDamage;
    public static PlayerSound instance;
    private void Awake(){
        instance = this;
    }
    void Update(){
        // The hurt sound stays enabled for as long as GetDamage is true, and the steps are
        // silenced.
        if(HealthBar.instance.GetDamage){
            getDamage.enabled = true;
            Stop();
        }
        if(!HealthBar.instance.GetDamage){
            getDamage.enabled = false;
        }
        if(PickupSystem.instance.IsPickup){
            Stop();
        }
        // Because of the order of the checks, a running player ends on RunGrass. Even with
        // Backward set, the final check silences the steps when isMoving is false.
        if(PlayerControl.instance.isMoving || PlayerControl.instance.Backward){
            WalkGrass();
        }
        if(PlayerControl.instance.isRunning){
            RunGrass();
        }
        if(!PlayerControl.instance.isMoving){
            Stop();
        }
    }
    public void WalkGrass(){
        stepGrass.enabled = true;
        runGrass.enabled = false;
    }
    public void RunGrass(){
        stepGrass.enabled = false;
        runGrass.enabled = true;
    }
    public void Stop(){
        stepGrass.enabled = false;
        runGrass.enabled = false;
    }
}
