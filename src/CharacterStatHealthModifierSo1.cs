/*
 * Creatable modifier asset whose effect is to set HealthBar.instance.Heal1 to true, whatever
 * character and value it is given.
 */
using UnityEngine;

[CreateAssetMenu]
public class CharacterStatHealthModifierSo1 : CharacterStatModifierSo
{
    public static CharacterStatHealthModifierSo1 instance;
    private void Awake()
    {
        instance = this;
    }
    public override void AffectCharacter(GameObject character, float val)
    {
        Debug.Log("heal1");
        HealthBar.instance.Heal1 = true;
    }

}
