/*
 * Area attack. It scales a base damage once by the player's class bonus, then applies that amount
 * to every creature in CardManager's list.
 */
using UnityEngine;

[System.Serializable]
public class AOEAttack: PlayerAction {
    
    private int damage;

    public AOEAttack(int dmg, DamageType type){
        this.damage = dmg;
        base.damageType = type;
    }

    public override string Execute(CreatureCard target){
        
        // This is computed once before the loop, so every creature takes the same amount, even
        // when a Viking's bonus depends on missing health.
        int modifiedDmg = base.modifyDamageType(damage);
        
        foreach(var creature in CardManager.Instance.creatureCards){
            CardManager.Instance.DealDamageToCreature(creature, modifiedDmg);
        }

        return "You did " + modifiedDmg + " " + damageType.ToString() + " damage";
    }

    public override string GetDescription(){
        string dmgText = base.getModifiedDmgRangeDescription(damage);
        return "Deals " + dmgText + " " + damageType.ToString() + " damage to all enemies";
    }
}
