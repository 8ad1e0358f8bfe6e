/*
 * Plays the ordinary door-opening cutscene. After 0.3 seconds the open sound and the Door
 * animation start, the close sound follows 5.5 seconds later, and 1.5 seconds after that the scene
 * unloads itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenDoor : MonoBehaviour
{
    public GameObject door;
    public AudioSource doorOpen;
    public AudioSource doorClose;
    
    void Start()
    {
        StartCoroutine(DoorOpening());
    }
    IEnumerator DoorOpening(){
        yield return new WaitForSeconds(0.3f);
        doorOpen.Play();
        door.GetComponent<Animator>().Play("Door");
        yield return new WaitForSeconds(5.5f);
        doorClose.Play();
        yield return new WaitForSeconds(1.5f);
        SceneManager.UnloadScene("DoorScene");
    }
}
