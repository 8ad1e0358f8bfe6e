/*
 * Hides the model at start, then shows it on player contact and disables the trigger object so
 * this happens only once.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
    public GameObject trigger;
    public GameObject model;


    // Start is called before the first frame update
    void Start()
    {
        model.SetActive(false);
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            model.SetActive(true);
            trigger.SetActive(false);

        }

    }
}
