/*
 * Equips a weapon. Any weapon already held goes back into the inventory with its saved state. The
 * new weapon's state is copied and adjusted by parametersToModify, and exactly one of four hand
 * models is shown, chosen by the weapon asset's name.
 */
using Inventory.Model;
using System.Collections.Generic;
using UnityEngine;

public class AgentWeapon : MonoBehaviour
{
    public GameObject weaponInHand1;
    public GameObject weaponInHand2;
    public GameObject weaponInHand3;
    public GameObject weaponInHand4;
    [SerializeField]
    private EquippableItemSo weapon;

    [SerializeField]
    private InventorySo inventoryData;

    [SerializeField]
    private List<ItemParameter> parametersToModify, itemCurrentState;

    public void SetWeapon(EquippableItemSo weaponItemSo, List<ItemParameter> itemState)
    {
        if (weapon != null)
        {
            // Returning the old weapon first means replacing it does not lose it; on the first
            // equip weapon is null and nothing is returned.
            inventoryData.AddItem(weapon, 1, itemCurrentState);
        }

        this.weapon = weaponItemSo;
        // A copy is made so that later edits do not change the caller's list.
        this.itemCurrentState = new List<ItemParameter>(itemState);
        ModifyParameters();


        // Matching is by exact asset name; any other name leaves the hand models as they were.
        if (weapon.name == "StickWood")
        {
            Debug.Log("Equiped");
            weaponInHand1.gameObject.SetActive(true);
            weaponInHand2.gameObject.SetActive(false);
            weaponInHand3.gameObject.SetActive(false);
            weaponInHand4.gameObject.SetActive(false);
        }

        if (weapon.name == "Axe")
        {
            Debug.Log("Equiped");
            weaponInHand1.gameObject.SetActive(false);
            weaponInHand2.gameObject.SetActive(true);
            weaponInHand3.gameObject.SetActive(false);
            weaponInHand4.gameObject.SetActive(false);
        }

        if (weapon.name == "Pickaxe")
        {
            Debug.Log("Equiped");
            weaponInHand1.gameObject.SetActive(false);
            weaponInHand2.gameObject.SetActive(false);
            weaponInHand3.gameObject.SetActive(true);
            weaponInHand4.gameObject.SetActive(false);
        }

        if (weapon.name == "Sword")
        {
            Debug.Log("Equiped");
            weaponInHand1.gameObject.SetActive(false);
            weaponInHand2.gameObject.SetActive(false);
            weaponInHand3.gameObject.SetActive(false);
            weaponInHand4.gameObject.SetActive(true);
        }
    }

    private void ModifyParameters()
    {
        foreach (var parameter in parametersToModify)
        {
            // Only entries already in the state are changed and none are added. A matching entry
            // is replaced by the sum, so a state value of 10 with a modifier of 5 becomes 15.
            if (itemCurrentState.Contains(parameter))
            {
                int index = itemCurrentState.IndexOf(parameter); 
                float newValue = itemCurrentState[index].value + parameter.value;
                itemCurrentState[index] = new ItemParameter
                {
                    itemParameter = parameter.itemParameter,
                    value = newValue
                };
            }
        }
    }
}
