/*
 * Creatable modifier asset whose effect is to set HealthBar.instance.Heal to true, whatever
 * character and value it is given.
 */
using UnityEngine;

[CreateAssetMenu]
public class CharacterStatHealthModifierSo : CharacterStatModifierSo
{
    public static CharacterStatHealthModifierSo instance;
    private void Awake()
    {
        instance = this;
    }
    public override void AffectCharacter(GameObject character, float val)
    {
        Debug.Log("heal");
        HealthBar.instance.Heal = true;
    }
}
