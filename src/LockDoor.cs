/*
 * Plays the locked-door cutscene. After one second the door runs its DoorLock animation, the lock
 * sound plays twice, and the scene unloads itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockDoor : MonoBehaviour
{
    public GameObject door;
    public AudioSource doorSound;
    void Start()
    {
        StartCoroutine(cannotOpenDoor());
    }
    IEnumerator cannotOpenDoor(){
        yield return new WaitForSeconds(1f);
        door.GetComponent<Animator>().Play("DoorLock");
        yield return new WaitForSeconds(0.4f);
        doorSound.Play();
        yield return new WaitForSeconds(0.9f);
        doorSound.Play();
        // The waits add up to 4.8 seconds, which is less than the 6.5 seconds the door triggers
        // wait before they move the player back.
        yield return new WaitForSeconds(2.5f);
        SceneManager.UnloadScene("LockDoorScene");
    }
}
