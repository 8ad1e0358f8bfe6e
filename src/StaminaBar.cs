/*
 * Holds the player's stamina and shows it on a direct slider and an eased slider. UseStamina
 * spends points and restarts a regen coroutine, which waits 1.5 seconds and then refills in steps
 * every 0.1 seconds. Update caps any overfill, such as the 500-point bonuses the door triggers
 * add.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaminaBar : MonoBehaviour
{
    public Slider Stamina;
    public Slider EaseStamina;
    public int MaxStamina;
    public int CurrentStamina;
    public float lerpSpeed;

    Coroutine regen;
    /// <summary>
    /// One WaitForSeconds is built once and reused for every regen tick.
    /// </summary>
    WaitForSeconds regenTick = new WaitForSeconds(0.1f);
    public static StaminaBar instance;
    private void Awake(){
        instance = this;
    }
    
    void Start()
    {
        CurrentStamina = MaxStamina;
        Stamina.GetComponent<Slider>().maxValue = MaxStamina;
        Stamina.GetComponent<Slider>().value = CurrentStamina;
        EaseStamina.GetComponent<Slider>().maxValue = MaxStamina;
    }
    void Update()
    {
        Stamina.GetComponent<Slider>().value = CurrentStamina;
        if(Stamina.value != EaseStamina.value){
            EaseStamina.value = Mathf.Lerp(EaseStamina.value,CurrentStamina,lerpSpeed);
        }
        if(CurrentStamina >= MaxStamina){
            CurrentStamina = MaxStamina;
        }
    }
    
    public void UseStamina(int amount){
        // A cost larger than the stamina left is refused whole: nothing is spent and regen is not
        // restarted.
        if(CurrentStamina - amount >= 0){
            CurrentStamina -= amount;
            Stamina.value = CurrentStamina;

            if(regen != null){
                // Restarting the coroutine resets the 1.5-second pause, so refilling begins only
                // after spending stops.
                StopCoroutine(regen);
            }
            
            regen = StartCoroutine(RegenStamina());
        }
    }

    private IEnumerator RegenStamina(){
        yield return new WaitForSeconds(1.5f);

        while(CurrentStamina < MaxStamina){
            // Each step is a fiftieth of the maximum, but at least 1. A maximum of 1000 gives 20
            // per tick and fills in about 5 seconds, while 30 gives 1. The last step can
            // overshoot, and Update caps it.
            CurrentStamina += Mathf.Max(1, MaxStamina / 50);
            Stamina.value = CurrentStamina;
            yield return regenTick;
        }
        regen = null;

    }
}
