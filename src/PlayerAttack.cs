/*
 * Single-target attack that deals class-adjusted damage. It can refund energy when the hit leaves
 * the target at zero or less health, and it describes itself with either generated text or a
 * formatted template.
 */
using UnityEngine;
using System;

[Serializable()]
public class PlayerAttack : PlayerAction {
    
    protected int damage;

    /// <summary>
    /// Starts at 0, which disables the refund; nothing in this class raises it.
    /// </summary>
    public int energyGainOnKill;

    private string description;

    public PlayerAttack(int dmg, DamageType type) : this(dmg, type, null) {
    }

    public PlayerAttack(int dmg, DamageType type, string description) {
        this.damage = dmg;
        base.damageType = type;
        this.energyGainOnKill = 0;
        this.description = description;
    }

    public override string Execute(CreatureCard target){
        int modifiedDmg = modifyDamageType(damage);
        CardManager.Instance.DealDamageToCreature(target, modifiedDmg);
        if(target.currentHealth <= 0 && energyGainOnKill > 0) {
            CardManager.Instance.GainEnergy(energyGainOnKill);
        }
        return "You did " + modifiedDmg + " " + damageType.ToString() + " damage.";
    }

    public override string GetDescription() {
        // A null template falls back to generated text, and the two-argument constructor always
        // passes null.
        if(description == null) {
            string dmgText = base.getModifiedDmgRangeDescription(damage);
            return "Deals " + dmgText + " " + damageType.ToString() + " damage";
        } else {
            return formatDescription(description);
        }
    }

}
