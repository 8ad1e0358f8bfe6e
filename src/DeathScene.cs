/*
 * Death screen overlay: every part starts hidden. Once HealthBar reports isDeath, a coroutine
 * reveals them in stages: the sound and fade at 3 s, the background and text at 3.5 s, and the
 * restart button at 5 s. Restart reloads MainScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathScene : MonoBehaviour
{
    public static DeathScene instance;

    public GameObject imageBG;
    public GameObject deathFade;
    public GameObject youdied;
    public GameObject btnRe;
    public AudioSource udied;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        deathFade.SetActive(false);
        imageBG.SetActive(false);
        youdied.SetActive(false);
        btnRe.SetActive(false);
        udied.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (HealthBar.instance.isDeath)
        {
            // A new coroutine starts on every frame while isDeath holds, and each one re-activates
            // the same objects.
            StartCoroutine(DeathScreen());
        }
    }

    IEnumerator DeathScreen()
    {
        yield return new WaitForSeconds(3);
        udied.enabled = true;
        deathFade.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        imageBG.SetActive(true);
        youdied.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        btnRe.SetActive(true);
    }

    public void RestartBtn()
    {
        SceneManager.LoadScene("MainScene");
    }

}
