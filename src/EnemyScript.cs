/*
 * Runs a regular enemy with the same loop as the boss: it chases the player every frame, takes
 * weapon damage on each frame it is flagged as hit, and attacks through a timed Invoke chain on
 * player contact. On death it only enables its death sound, plays the death animation and freezes
 * its body. getDamge is set from WeaponControl.AttackEnemy in OnTriggerStay and consumed in
 * Update. While the agent is stopped it walks nowhere, even though its destination keeps updating.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyScript : MonoBehaviour
{
    public GameObject Enemy;
    public NavMeshAgent navmeshEnemy;
    public Transform player;

    public GameObject hitBox;
    public GameObject blood;
    public AudioSource EnDeathS;
    public bool getDamge;
    public bool attackPlayer;
    public bool enemyDeath;

    public float MaxEnemyHealth;
    public float CurrentEnemyHealth;
    public float FromDamage;

    public static EnemyScript instance;
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        CurrentEnemyHealth = MaxEnemyHealth;
        EnDeathS.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        // use to update the destination that regularly update in Enemy navmesh
        navmeshEnemy.SetDestination(player.position);

        if (!enemyDeath)
        {
            if (getDamge)
            {
                PauseAi();
                Debug.Log("EnemyHurt");
                Enemy.GetComponent<Animator>().Play("Enemy_GetDamage");
                blood.SetActive(true);
                // Subtracted every frame the flag holds: attackDamage 2 over 30 frames removes 60
                // health.
                CurrentEnemyHealth -= WeaponControl.instance.attackDamage;
                getDamge = WeaponControl.instance.AttackEnemy;
                Invoke("ResumeAi", 1.5f);

            }

            if (!attackPlayer && !getDamge)
            { 
                Enemy.GetComponent<Animator>().Play("Enemy_Walk");
                blood.SetActive(false);
            }
        }

        // Any health at or below zero marks death permanently; the block below then runs on each
        // later frame.
        if (CurrentEnemyHealth <= 0)
        {
            enemyDeath = true;
        }

        if (enemyDeath)
        {
            EnDeathS.enabled = true;
            Debug.Log("EnemyDeath");
            PauseAi();
            Enemy.GetComponent<Animator>().Play("Enemy_Death");
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (!enemyDeath)
        {
            // Starts the attack chain, unless one is running: GetDamage turns on at 0.5 s and
            // off at 1 s, hitBox returns at 2 s, and movement resumes at 2.5 s.
            if (!getDamge && !attackPlayer && other.GetComponent<Collider>().tag == "Player")
            {
                // Attack
                attackPlayer = true;
                Enemy.GetComponent<Animator>().Play("Enemy_Attack");
                PauseAi();
                Invoke("delayattack", 0.5f);
                Invoke("delayGetDamage", 1f);
                Invoke("delayhitbox", 2f);
                Invoke("ResumeAi", 2.5f);
            }

            // Only an overlapping HitBox raises getDamge; Update lowers it again once AttackEnemy
            // ends.
            if (other.GetComponent<Collider>().tag == "HitBox")
            {
                if (WeaponControl.instance.AttackEnemy)
                {
                    getDamge = true;
                }

                if (!WeaponControl.instance.AttackEnemy)
                {
                    getDamge = false;
                }
            }
        }
    }

    /// <summary>
    /// Sets this enemy's FromDamage and GetDamage on the shared HealthBar and hides this enemy's
    /// hitBox until delayhitbox.
    /// </summary>
    public void delayattack()
    {
        HealthBar.instance.Damage = FromDamage;
        HealthBar.instance.GetDamage = true;
        hitBox.SetActive(false);
    }

    public void delayhitbox()
    {
        hitBox.SetActive(true);
        attackPlayer = false;
    }

    public void delayGetDamage()
    {
        HealthBar.instance.GetDamage = false;
    }

    public void PauseAi()
    {
        // can not walk
        navmeshEnemy.isStopped = true;
    }

    public void ResumeAi()
    {
        // can walk
        navmeshEnemy.isStopped = false;
    }


}
