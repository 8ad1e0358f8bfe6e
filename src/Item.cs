/*
 * A world item that holds an inventory item asset and a quantity. DestroyItem disables its
 * collider so pickup triggers stop seeing it, then starts a coroutine that waits half a second,
 * plays the pickup sound, shrinks the object to zero scale over duration seconds, and destroys it.
 */
using Inventory.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Item : MonoBehaviour
{
    [field: SerializeField]
    public ItemSo inventoryItem { get; private set; }
    [field: SerializeField]
    public int Quantity { get; set; } = 1;

    [SerializeField]
    public AudioSource PickupSound;

    [SerializeField]
    public float duration = 0.3f;

    public static Item instance;

    internal void DestroyItem()
    {
        GetComponent<Collider>().enabled = false;


        // start coroutine animation
        StartCoroutine(AnimateItemPickup());
    }

    public void Awake()
    {
        instance = this;
    }

    public IEnumerator AnimateItemPickup()
    {
        // WaitForSeconds for sound to play
        yield return new WaitForSeconds(0.5f);

        PickupSound.Play();

        // animation destroyItem
        Vector3 startScale = transform.localScale;
        Vector3 endScale = Vector3.zero;
        float currentTime = 0f;
        
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            // At 60 fps each frame adds about 0.017 s, so with duration 0.3 the scale reaches zero
            // after roughly 18 frames; Lerp clamps ratios above 1.
            transform.localScale = Vector3.Lerp(startScale, endScale, currentTime / duration);
            yield return null;
        }

        // Sets the exact end scale in case the last frame stopped short of it.
        transform.localScale = endScale;
        
        Destroy(this.gameObject);
    }


    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerExit(Collider other)
    {
    }
}
