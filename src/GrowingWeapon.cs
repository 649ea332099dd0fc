/*
 * Single-target attack whose damage grows permanently on a kill. After a lethal hit, it raises the
 * damage of matching GrowingWeapon actions on the player's original deck cards, so the increase
 * outlasts this play.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable()]
public class GrowingWeapon : PlayerAction  {
    
    public int damage;
    public int damageIncrease;

    public GrowingWeapon(int startingDmg, int damageIncrease, DamageType type) {
        this.damage = startingDmg;
        this.damageIncrease = damageIncrease;
        this.damageType = type;
    }

    public override string Execute(CreatureCard target){
        // The value is captured before growth, so the match test and the message both use the
        // pre-kill damage. With damage 6 and increase 2, a kill reports 6 and matching copies
        // become 8.
        int originalDamage = damage;
        // The stored damage is dealt as is, without the class modifier.
        CardManager.Instance.DealDamageToCreature(target, damage);
        if(target.currentHealth <= 0) {
            // grow the damage
            List<PlayerCard> cards = Player.GetInstance().deck.originalCards;
            foreach(PlayerCard card in cards){
                if (card.action is GrowingWeapon){
                    GrowingWeapon action = (GrowingWeapon) card.action;
                    // Only copies whose damage equals this card's damage before growth grow. Copies
                    // that have already drifted to a different value stay as they are.
                    if(action.damage == originalDamage){
                        action.damage += damageIncrease;
                    }
                }
            }
        }
        return "You did " + originalDamage + " damage.";
    }

    public override string GetDescription() {
        return "Deals " + damage
            + " " + damageType 
            + " damage. Permanently gains +" 
            + damageIncrease 
            + " damage when it kills an enemy"; 
    }

    /// <summary>
    /// Builds a new instance carrying the current, possibly grown, values.
    /// </summary>
    public GrowingWeapon Copy() {
        return new GrowingWeapon(damage, damageIncrease, damageType);
    }
}
