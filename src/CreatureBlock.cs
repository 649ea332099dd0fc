/*
 * A self-buff that grants a Block effect of the given amount. The constructor fills in the effect
 * and description that the base call left null.
 */
using UnityEngine;

public class CreatureBlock : CreatureSelfBuff
{
	public CreatureBlock(string name, int amount) : base(name, null, "It's blocking!", null, "Block")
	{
		this.effect = EffectsLib.EffectByName("Block", amount);
        this.description = "Blocks {spr} the next " + amount + " damage.";
    }
}
