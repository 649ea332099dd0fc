/*
 * Single-target attack that multiplies class-adjusted damage by the number of cards played this
 * turn, as read from CardTracker.
 */
using UnityEngine;

[System.Serializable()]
public class NumCardAttack : PlayerAction {

    int damage;

    public NumCardAttack(int dmg, DamageType type) {
        this.damage = dmg;
        base.damageType = type;
    }

    public override string Execute(CreatureCard target) {
        int modifiedDamage = modifyDamageType(damage);
        Debug.Log(modifiedDamage);
        // The count is reduced by one before multiplying. With 8 modified damage and
        // cardsPlayedThisTurn at 3, the hit is 16; a count of 1 yields 0.
        int totalDmg = modifiedDamage * (CardTracker.Instance().cardsPlayedThisTurn - 1);
        CardManager.Instance.DealDamageToCreature(target, totalDmg);
        return "You did " + totalDmg + " " + damageType.ToString() + " damage";
    }

    public override string GetDescription() {
        string dmgText = base.getModifiedDmgRangeDescription(damage);
        return "Deals " + dmgText + " " + damageType.ToString() + " damage for each card played this turn";
    }
}
