/*
 * Strips every effect from every creature and deals magic damage for each effect removed, scaled
 * by the player's class. Damage is summed per creature and applied in one hit with a dispel
 * animation. The result message reports only the largest total dealt to a single creature.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class ConsumeEffects : PlayerAction {

    private const int DamagePerEffectConsumed = 7;

    public ConsumeEffects() {
        base.damageType = DamageType.magic;
    }

    public override string Execute(CreatureCard target) {
        int largestDmgDealt = 0;
        foreach(CreatureCard creature in CardManager.Instance.creatureCards) {
            int dmgDealtThisCreature = 0;
            // The loop ends only once RemoveEffect has emptied currentEffects, because it always
            // takes index 0. For a Sorcerer each effect adds round(7*1.8)=13, so 3 effects deal
            // 39.
            while(creature.currentEffects.Count > 0) {
                Effect effect = creature.currentEffects[0];
                creature.RemoveEffect(effect);
                dmgDealtThisCreature += base.modifyDamageType(DamagePerEffectConsumed);
            }
            if(dmgDealtThisCreature > largestDmgDealt) {
                largestDmgDealt = dmgDealtThisCreature;
            }
            // Creatures that had no effects get neither the animation nor any damage.
            if(dmgDealtThisCreature > 0) {
                CardManager.Instance.PlayAnimation("DispelMagic", creature);
                CardManager.Instance.DealDamageToCreature(creature, dmgDealtThisCreature);
            }
        }
        return "You dealt " + largestDmgDealt + " " + damageType.ToString() + " damage!";
    }

    public override string GetDescription() {
        string dmgDescription = getModifiedDmgRangeDescription(DamagePerEffectConsumed);
        return "Consumes all effects on all enemies, dealing " + dmgDescription + " damage each";
    }
}
