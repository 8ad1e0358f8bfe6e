/*
 * Drives the boss each frame: it chases the player on the NavMesh, loses health while it is
 * flagged as hit, and once health runs out it plays its death, shows the slain banner and later
 * loads the ending cutscene. Hits arrive through OnTriggerStay, which copies WeaponControl's
 * AttackEnemy into getDamge while a HitBox collider overlaps. Attacks on the player are a chain of
 * timed Invoke calls that toggle HealthBar.GetDamage and the hitBox object. PauseAi and ResumeAi
 * stop and restart the agent around hits and attacks.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class BossScript : MonoBehaviour
{
    public GameObject Enemy;
    public NavMeshAgent navmeshEnemy;
    public Transform player;

    public GameObject hitBox;
    public GameObject blood;
    public GameObject SlainUI;
    public AudioSource DeathS;
    public AudioSource SlainS;
    public bool getDamge;
    public bool attackPlayer;
    public bool enemyDeath;

    public float MaxEnemyHealth;
    public float CurrentEnemyHealth;
    public float FromDamage;

    public static BossScript instance;
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        CurrentEnemyHealth = MaxEnemyHealth;
        SlainUI.SetActive(false);
        DeathS.enabled = false;
        SlainS.enabled = false;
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
                // Damage is applied per frame, not per swing: with attackDamage 5 and getDamge
                // held for 10 frames, health falls by 50.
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

        // Health at zero or below means death, and nothing here ever clears enemyDeath again.
        if (CurrentEnemyHealth <= 0)
        {
            enemyDeath = true;
        }

        if (enemyDeath)
        {
            // These steps repeat on every frame after death; the first beenSlain and DeathEnd
            // calls fire 2 and 10 seconds after death.
            DeathS.enabled = true;
            Invoke("beenSlain", 2f);
            Invoke("DeathEnd", 10f);
            Debug.Log("EnemyDeath");
            PauseAi();
            Enemy.GetComponent<Animator>().Play("Enemy_Death");
            // A kinematic body and a disabled box collider stop physics pushing the dead boss
            // around.
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (!enemyDeath)
        {
            // Attack timeline from contact: at 0.5 s the player's GetDamage is raised and hitBox
            // is hidden, at 1 s GetDamage is lowered, at 2 s hitBox returns and attackPlayer
            // clears, at 2.5 s the agent walks again. A boss being hit or already attacking
            // cannot start an attack.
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

            // A HitBox collider inside this trigger copies AttackEnemy into getDamge; Update
            // lowers it again once AttackEnemy ends.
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
    /// Opens the player's damage window at this boss's FromDamage; delayGetDamage closes it half a
    /// second later.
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

    public void DeathEnd()
    {
        SceneManager.LoadScene("CutSceneEnd");
        
    }

    public void beenSlain()
    {
        SlainUI.SetActive(true);
        SlainS.enabled = true;
    }
}
