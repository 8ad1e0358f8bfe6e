/*
 * Tracks player health and shows it on two sliders: one snaps to the current value and the other
 * eases toward it. Each frame it works out the injured and death flags that PlayerControl and the
 * trigger scripts read. While GetDamage is set it applies damage every frame, and when Heal or
 * Heal1 is raised it applies a one-time heal and shows a heal effect for three seconds. The damage
 * amount is copied from EnemyScript once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider Health;
    public Slider EaseHealth;
    public GameObject HealEff;
    public float MaxHealth;
    public float CurrentHealth;
    public float lerpSpeed;
    public float Damage;
    public float ItemHeal;
    public float ItemHeal1;
    public bool GetDamage;
    public bool Heal;
    public bool Heal1;
    public bool isDeath;
    public static HealthBar instance;
    private void Awake(){
        instance = this;
    }

    void Start()
    {
        CurrentHealth = MaxHealth;
        Health.GetComponent<Slider>().maxValue = MaxHealth;
        Health.GetComponent<Slider>().value = CurrentHealth;
        EaseHealth.GetComponent<Slider>().maxValue = MaxHealth;
        // This is copied only once, so later changes to the enemy's FromDamage are not picked up
        // here.
        Damage = EnemyScript.instance.FromDamage;
        ItemHeal = 7f;
        ItemHeal1 = 12f;
    }

    void Update()
    {
        //if 30% health player injured
        if((CurrentHealth/MaxHealth*100) <= 30){
            // With MaxHealth 100, a health of 30 gives 30 and sets the injured flag, while 31
            // clears it.
            PlayerControl.instance.isInjured = true;
        }else{
            PlayerControl.instance.isInjured = false;
        }
        //get damage decrease health 
        if(Health.value != CurrentHealth){
            Health.value = CurrentHealth;
        }
        // The heals below run after this clamp, so an overheal is pulled back to MaxHealth on the
        // next frame.
        if(CurrentHealth >= MaxHealth){
            CurrentHealth = MaxHealth;
        }
        //death
        if(CurrentHealth <= 0){
            isDeath = true;
            CurrentHealth = 0;
        }else{
            isDeath = false;
        }
        //health relentless decrease
        if(Health.value != EaseHealth.value){
            // Each frame the eased bar covers a fraction lerpSpeed of the remaining gap. For
            // example, 0.1 going from 100 toward 70 gives 97.
            EaseHealth.value = Mathf.Lerp(EaseHealth.value,CurrentHealth,lerpSpeed);
        }
        
        if(GetDamage == true){
            // Damage is subtracted on every frame the flag stays true, so the total loss depends
            // on how long it stays set and on the frame rate.
            CurrentHealth -= Damage;
        }
        if(Heal == true){
            CurrentHealth += ItemHeal;
            Heal = false;
            HealEff.SetActive(true);
            // Healoff hides the effect after three seconds. HealFalse clears both heal flags again
            // after a quarter second.
            Invoke("Healoff",3f);
            Invoke("HealFalse",0.25f);
        }
        if(Heal1 == true){
            CurrentHealth += ItemHeal1;
            Heal1 = false;
            HealEff.SetActive(true);
            Invoke("Healoff",3f);
            Invoke("HealFalse",0.25f);
        }
    }

    public void HealFalse(){
        Heal = false;
        Heal1 = false;
    }
    public void Healoff(){
        HealEff.SetActive(false);
    }
}
