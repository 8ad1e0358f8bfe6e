/*
 * Entry point to the puzzle. While the living player holds F inside this trigger, it hides the
 * main canvas, loads PuzzleScene on top of the current scene and parks the player at safeTarget.
 * The exit and continue buttons call back here to bring the canvas back and place the player at
 * Target or Target1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PuzzleScreen : MonoBehaviour
{
    public Transform safeTarget;
    public Transform Target;
    public Transform Target1;
    public GameObject Player;
    public GameObject CanvaOff;

    public static PuzzleScreen instance;

    private void Awake()
    {
        instance = this;
    }

    public void OnTriggerStay(Collider other)
    {
        if (!HealthBar.instance.isDeath)
        {
            if (other.gameObject.tag == "Player")
            {
                if (Input.GetKey("f"))
                {
                    // move canva number not showing
                    CanvaOff.SetActive(false);

                    // load puzzlescene
                    SceneManager.LoadScene("PuzzleScene", LoadSceneMode.Additive);

                    // change pos for safe place
                    MoveObjectToSafe();
                }
            }
        }
    }
    public void MoveObjectToSafe()
    {
        //change pos scene for puzzle
        Player.transform.position = safeTarget.position;
    }

    public void MoveObjectToTarget()
    {
        //change pos return to StartScene
        Player.transform.position = Target.position;
    }

    public void MoveObjectToTarget1()
    {
        //change pos return to StartScene
        Player.transform.position = Target1.position;
    }
}
