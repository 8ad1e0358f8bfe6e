/*
 * Drives the player's melee weapon. Each frame it decides whether a weapon is ready, sets damage
 * from whichever weapon objects are shown, and turns mouse input into aim and attack animations.
 * Holding the right button aims, posing the tools and letting horizontal input turn the player,
 * and the left button attacks while aiming. A pending attack is spent on the next trigger contact,
 * which costs stamina and, for Enemy-tagged colliders, opens a timed window with AttackEnemy
 * raised and the sound enabled. Other scripts reach it through the static instance.
 */
using UnityEngine;
using UnityEngine.AI;

public class WeaponControl : MonoBehaviour
{
    public GameObject Player;

    public GameObject inventory;
    public GameObject woodStick;
    public GameObject axe;
    public GameObject pickaxe;
    public GameObject sword;

    public AudioSource attackS;

    public float attackDamage;

    public bool isAiming;
    public bool isAttack;
    public bool weaponReady;

    public bool AttackEnemy;

    float horizontalMove;

    public int attackCost;

    Animator animator;

    public static WeaponControl instance;

    void Awake()
    {
        // Set in Awake so other scripts can use it from their Start; if several copies exist, the
        // last to wake is kept.
        instance = this;
    }

    void Start()
    {
        animator = GetComponent<Animator>();
        attackS.enabled = false;
        woodStick.SetActive(false);
        axe.SetActive(false);
    }

    void Update()
    {
        // Opening the inventory while any one of the four weapons is hidden clears readiness. Any
        // shown weapon with the inventory closed sets it, and otherwise the previous value stays.
        if(!woodStick.activeSelf || !axe.activeSelf || !pickaxe.activeSelf || !sword.activeSelf)
        {
            if(inventory.activeSelf)
            {
                weaponReady = false;
            }
        }
        if(woodStick.activeSelf || axe.activeSelf || pickaxe.activeSelf || sword.activeSelf)
        {
            if(!inventory.activeSelf)
            {
                weaponReady = true;
            }
        }

        // The checks run in order, so the last active weapon wins: with axe and sword both shown,
        // damage is 8. With none shown, the last value stays.
        if(woodStick.activeSelf)
        {
            attackDamage = 2;
        }
        if(axe.activeSelf)
        {
            attackDamage = 4;
        }
        if(pickaxe.activeSelf)
        {
            attackDamage = 6;
        }
        if(sword.activeSelf)
        {
            attackDamage = 8;
        }

        if(!HealthBar.instance.isDeath)
        {
            if(weaponReady)
            {
                if(Input.GetMouseButtonDown(1))
                {
                    // Each tool turns only when it is not already at its pose angle, so repeated
                    // presses do not stack; resetRotate reverses the same amounts 0.1 s after
                    // release.
                    if(axe.transform.rotation.eulerAngles.z != 248)
                    {
                        axe.transform.Rotate(0f, 0f, -112f);
                        Debug.Log("rotate");
                    }
                    if(pickaxe.transform.rotation.eulerAngles.z != 90)
                    {
                        pickaxe.transform.Rotate(0f, 0f, 90f);
                        Debug.Log("rotate");
                    }
                    if(sword.transform.rotation.eulerAngles.z != 0)
                    {
                        sword.transform.Rotate(0f, 0f, 0f);
                        Debug.Log("rotate");
                    }

                    PlayerControl.instance.Stop();
                    isAiming = true;
                    animator.Play("Prefigure");
                }
                if(Input.GetMouseButtonUp(1))
                {
                    animator.Play("UnPrefigure");
                    Invoke("resetRotate", 0.1f);
                    Invoke("unAim", 1f);
                }
                if(isAiming == true && Input.GetButton("Horizontal"))
                {
                    horizontalMove = Input.GetAxis("Horizontal") * Time.deltaTime * PlayerControl.instance.RotateSpeed;
                    Player.transform.Rotate(0f, horizontalMove, 0f);
                }
                // isAttack stays true until a trigger contact consumes it or ResetAttack runs one
                // second after release.
                if(Input.GetMouseButtonDown(0) && isAiming == true)
                {
                    isAttack = true;
                    Debug.Log("attack");
                    animator.Play("Attack");
                }
                if(Input.GetMouseButtonUp(0) && isAiming == true)
                {
                    Invoke("ResetAttack", 1f);
                }
            }
        }
    }
    public void OnTriggerStay(Collider other)
    {
        // Stamina is spent on contact with any collider, before the tag is checked, and the flag
        // is cleared so one click hits once.
        if(isAttack == true)
        {
            StaminaBar.instance.UseStamina(attackCost);
            if(other.GetComponent<Collider>().tag == "Enemy")
            {
                // AttackEnemy rises 0.5 s after contact and falls at 1 s, giving a half-second
                // damage window.
                Invoke("enemyGetdamage", 0.5f);
                Invoke("resetGetdamage", 1f);
            }
            isAttack = false;
        }
    }

    public void unAim()
    {
        isAiming = false;
    }

    public void ResetAttack()
    {
        isAttack = false;
        animator.Play("UnPrefigure");
        Invoke("unAim", 0.5f);
    }
    public void resetRotate()
    {
        axe.transform.Rotate(0f, 0f, 112f);
        pickaxe.transform.Rotate(0f, 0f, -90f);
        sword.transform.Rotate(0f, 0f, 0f);
        Debug.Log("rotatee");
    }
    public void enemyGetdamage()
    {
        AttackEnemy = true;
        attackS.enabled = true;
    }

    public void resetGetdamage()
    {
        AttackEnemy = false;
        attackS.enabled = false;
    }
}
