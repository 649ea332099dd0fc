/*
 * Hits every creature in CardManager's list with one class-adjusted damage value, then heals the
 * player by a class-adjusted amount. The result message reports both of the figures that were
 * applied.
 */
using UnityEngine;
using System;

[Serializable()]
public class AOEAttackAndPlayerHeal: PlayerAction {
    
    private int damage;

    private int healAmount;

    public AOEAttackAndPlayerHeal(int dmg, DamageType type, int healAmount){
        this.damage = dmg;
        base.damageType = type;
        this.healAmount = healAmount;
    }

    public override string Execute(CreatureCard target){
        // The damage is modified once and shared by all creatures, so each takes an identical hit.
        int modifiedDamage = modifyDamageType(damage);
        foreach(var creature in CardManager.Instance.creatureCards){
            CardManager.Instance.DealDamageToCreature(creature, modifiedDamage);
        }
        // Healing runs after all damage is dealt, and it is applied once rather than once per
        // creature hit.
        int modifiedHealAmount = modifyHeal(healAmount);
        CardManager.Instance.HealPlayer(modifiedHealAmount);
        return "You did " + modifiedDamage + " " + damageType.ToString() + " damage and healed " + modifiedHealAmount + " health.";
    }

    public override string GetDescription(){
        string dmgText = base.getModifiedDmgRangeDescription(damage);
        // Shows the healing after the Bishop bonus, as Execute applies it.
        return "Deals " + dmgText + " " + damageType.ToString() + " damage to all enemies and healed " + modifyHeal(healAmount);
    }
}
