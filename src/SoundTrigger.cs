/*
 * Hides the model and mutes the sound at start. On the first player contact it shows the model,
 * enables the sound and disables the trigger object so this happens once. FadeModel hides the
 * model again.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour
{
    public GameObject trigger;
    public GameObject model;
    public AudioSource soundFx;


    // Start is called before the first frame update
    void Start()
    {
        soundFx.enabled = false;
        model.SetActive(false);
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            model.SetActive(true);
            soundFx.enabled = true;
            trigger.SetActive(false);

        }

    }

    public void FadeModel()
    {
        model.SetActive(false);
    }
}
