/*
 * Loads SceneName once "times" seconds have passed; Update keeps scheduling changeScene, and the
 * earliest call does the switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutScene : MonoBehaviour
{
    public string SceneName;
    public float times;

    // Update is called once per frame
    void Update()
    {
        Invoke("changeScene", times);
    }

    public void changeScene()
    {
        SceneManager.LoadScene(SceneName);
    }
}
