/*
 * Base class for asset effects that an item applies to a character with a value.
 */
using UnityEngine;

public abstract class CharacterStatModifierSo : ScriptableObject
{
   public abstract void AffectCharacter(GameObject character, float val);
}
