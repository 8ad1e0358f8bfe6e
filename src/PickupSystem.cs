/*
 * While this trigger overlaps an object tagged Item and F is held, it offers that item and its
 * quantity to InventoryData. The count AddItem returns decides the outcome: zero removes the world
 * item, and any other value becomes the item's remaining quantity and shows the inventory-full
 * notice for three seconds.
 */
using Inventory.Model;
using UnityEngine;

public class PickupSystem : MonoBehaviour
{
    [SerializeField]
    public InventorySo InventoryData;

    [SerializeField]
    public bool IsPickup;

    public GameObject inventoryFull;

    public static PickupSystem instance;
    public void Awake()
    {
        instance = this;
    }

    public void OnTriggerStay(Collider other)
    {
        // This runs on every physics step while F is held, not once per key press.
        if (other.gameObject.tag == "Item" && Input.GetKey(KeyCode.F))
        {
            IsPickup = true;

            Item item = other.GetComponent<Item>();
            if (item != null)
            {
                int remainder = InventoryData.AddItem(item.inventoryItem, item.Quantity);
                if (remainder == 0)
                {
                    item.DestroyItem();
                }
                else
                {
                    item.Quantity = remainder;
                    inventoryFull.SetActive(true);

                    Invoke("DelayInvFull", 3f);
                }
            }
        }
    }

    public void DelayInvFull()
    {
        inventoryFull.SetActive(false);
    }
}
