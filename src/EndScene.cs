/*
 * Keeps the continue button hidden at scene start and shows it 24 seconds after the first frame;
 * pressing it returns to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScene : MonoBehaviour
{
    public GameObject ContinueBtn;

    // Start is called before the first frame update
    void Start()
    {
        ContinueBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Invoke("conTrue", 24);
    }

    public void conTrue()
    {
        ContinueBtn.SetActive(true);
    }

    public void BtnCon()
    {
        SceneManager.LoadScene("MainMenuScene");
    }
}
