/*
 * Runs inside the puzzle scene. In Start it shows only the pieces whose KeyPuzzleSystem flag is
 * set, so that instance must already exist in a loaded scene. Each frame it sets Pass to true only
 * when all five pieces sit on their targets, and the Continue button reads this flag.
 */
using UnityEngine;

public class PuzzleSys : MonoBehaviour
{
    public GameObject puzzle1;
    public GameObject puzzle2;
    public GameObject puzzle4;
    public GameObject puzzle6;
    public GameObject puzzle9;

    public Transform target1;
    public Transform target2;
    public Transform target4;
    public Transform target6;
    public Transform target9;

    public bool Pass;

    bool exitPuzzle;

    public static PuzzleSys instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (KeyPuzzleSystem.instance.keyItemPuzzle1)
        {
            puzzle1.SetActive(true);
        }

        if (KeyPuzzleSystem.instance.keyItemPuzzle2)
        {
            puzzle2.SetActive(true);
        }

        if (KeyPuzzleSystem.instance.keyItemPuzzle4)
        {
            puzzle4.SetActive(true);
        }

        if (KeyPuzzleSystem.instance.keyItemPuzzle6)
        {
            puzzle6.SetActive(true);
        }

        if (KeyPuzzleSystem.instance.keyItemPuzzle9)
        {
            puzzle9.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Vector3 == allows only a tiny float tolerance, so pieces must be placed on their target
        // positions, not merely near them.
        if (puzzle1.transform.position == target1.position && puzzle2.transform.position == target2.position && 
            puzzle4.transform.position == target4.position && puzzle6.transform.position == target6.position && 
            puzzle9.transform.position == target9.position)
        { 
            Pass = true;
        }
        else { Pass = false; }
    }
}
