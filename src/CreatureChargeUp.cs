/*
 * A self-buff that adds a Strength effect of the given amount. The constructor sets the effect and
 * the {spr} description after the base call passes nulls.
 */
using UnityEngine;

public class CreatureChargeUp : CreatureSelfBuff
{
    public int amount;
    public CreatureChargeUp(string name, int amount) : base(name, null, "It's gaining strength!", null, "Charge Up")
	{ 
		this.effect = EffectsLib.EffectByName("Strength", amount);
        this.description = "Increases its {spr} Strength by " + amount + ".";
    }
}
