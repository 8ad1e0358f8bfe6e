/*
 * Continue button of the puzzle scene, wired in Start. When PuzzleSys reports Pass, it unloads the
 * puzzle scene, restores the main canvas and moves the player to Target1. Otherwise it shows the
 * notpass message for one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Continue : MonoBehaviour
{

    public static Continue instance;
    public GameObject notpass;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(ContinueBtn);
    }

    public void ContinueBtn()
    {
        if (PuzzleSys.instance.Pass)
        {
            Debug.Log("Con");
            SceneManager.UnloadScene("PuzzleScene");
            PuzzleScreen.instance.CanvaOff.SetActive(true);
            PuzzleScreen.instance.MoveObjectToTarget1();
        }
        if (!PuzzleSys.instance.Pass)
        {
            Debug.Log("NOtCon");
            notpass.SetActive(true);
            Invoke("npdel", 1f);

        }
    }
    public void npdel()
    {
        notpass.SetActive(false);
    }
}
