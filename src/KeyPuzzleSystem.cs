/*
 * Records which puzzle pieces have been collected. Each frame, a piece reference that compares
 * equal to null sets its flag, and in Unity a destroyed object compares that way. The flags only
 * ever turn on. PuzzleSys reads them in its Start to decide which pieces appear.
 */
using UnityEngine;

public class KeyPuzzleSystem : MonoBehaviour
{
    public GameObject puzzleP1;
    public bool keyItemPuzzle1;

    public GameObject puzzleP2;
    public bool keyItemPuzzle2;

    public GameObject puzzleP4;
    public bool keyItemPuzzle4;

    public GameObject puzzleP6;
    public bool keyItemPuzzle6;

    public GameObject puzzleP9;
    public bool keyItemPuzzle9;

    public static KeyPuzzleSystem instance;

    private void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (puzzleP1 == null)
        {
            keyItemPuzzle1 = true;
        }

        if (puzzleP2 == null)
        {
            keyItemPuzzle2 = true;
        }

        if (puzzleP4 == null)
        {
            keyItemPuzzle4 = true;
        }

        if (puzzleP6 == null)
        {
            keyItemPuzzle6 = true;
        }

        if (puzzleP9 == null)
        {
            keyItemPuzzle9 = true;
        }
    }
}
