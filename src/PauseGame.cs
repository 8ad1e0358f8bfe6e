/*
 * Escape toggles pause: pausing sets Time.timeScale to 0 and shows the menu, and resuming restores
 * 1 and hides it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseGame : MonoBehaviour
{
    public bool isPause;
    public GameObject pauseMenu;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPause)
            {
                Resumegame();
            }
            else
            {
                Pausegame();
            }
        }
    }

    public void Pausegame()
    {
        Time.timeScale = 0f;// เวลา pause 
        isPause = true;
        pauseMenu.SetActive(true);
    }
    public void Resumegame()
    {
        Time.timeScale = 1f;
        isPause = false;
        pauseMenu.SetActive(false);
    }

    public void returntoMainMenu()
    {
        // The time scale is reset first because Time.timeScale carries over between scene loads,
        // so the menu would otherwise open frozen.
        Resumegame();
        SceneManager.LoadScene("MainMenuScene");
    }
}
