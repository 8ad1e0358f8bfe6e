/*
 * Exit button of the puzzle scene: unloads it, re-enables the main canvas and returns the player
 * to Target, whether the puzzle is solved or not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitPuzzleScene : MonoBehaviour
{
    public static ExitPuzzleScene instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(ExitBtn);
    }

    public void ExitBtn()
    {
        Debug.Log("dsa");
        SceneManager.UnloadScene("PuzzleScene");
        PuzzleScreen.instance.CanvaOff.SetActive(true);
        PuzzleScreen.instance.MoveObjectToTarget();
    }
}
