/*
 * A self-buff that grants a Dodge effect of 1, set to expire after two turns. The description
 * comes from the caller.
 */
using UnityEngine;

public class CreatureDodge : CreatureSelfBuff
{
    public CreatureDodge(string name, string description) : base(name, description, "It gained Dodge!", null, "Dodge")
    {
        this.effect = EffectsLib.EffectByName("Dodge", 1);
        this.effect.expiresAfterTurns = 2;
    }
}
