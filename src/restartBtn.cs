/*
 * Wires its own Button in Start so that a click reloads MainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class restartBtn : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(RestartBtn);
    }

    public void RestartBtn()
    {
        SceneManager.LoadScene("MainScene");
    }
}
