/*
 * Plays a timed climbing-down sequence made of three half-second bursts of both ladder sounds,
 * then unloads its own additive scene. The sequence starts as soon as the scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LadderDown : MonoBehaviour
{
    public AudioSource ladderSound1;
    public AudioSource ladderSound2;
    void Start()
    {
        // The coroutine stops at its first wait, so soundOFF runs right away and both sources
        // start silent.
        StartCoroutine(ladderup());
        soundOFF();
    }
    IEnumerator ladderup(){
        yield return new WaitForSeconds(1.5f);
        soundON();
        yield return new WaitForSeconds(0.5f);
        soundOFF();

        yield return new WaitForSeconds(2f);
        soundON();
        yield return new WaitForSeconds(0.5f);
        soundOFF();

        yield return new WaitForSeconds(2f);
        soundON();
        yield return new WaitForSeconds(0.5f);
        soundOFF();

        // The waits add up to 9.5 seconds before the unload.
        yield return new WaitForSeconds(2.5f);
        // Only the first source is switched back on before the scene goes away.
        ladderSound1.enabled = true;

        // This name must match the scene this component lives in, or a different scene would be
        // unloaded.
        SceneManager.UnloadScene("DownLadderScene");
        Debug.Log("return"); 
    }
    public void soundOFF(){
        ladderSound1.enabled = false;
        ladderSound2.enabled = false;
    }
    public void soundON(){
        ladderSound1.enabled = true;
        ladderSound2.enabled = true;
    }
}
