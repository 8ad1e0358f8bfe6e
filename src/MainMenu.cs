/*
 * Main menu buttons: start the game at the first cutscene, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("CutScene1"); // ฉากที่ 1
    }


    public void ExitGame()
    {
        Application.Quit();
    }

}
