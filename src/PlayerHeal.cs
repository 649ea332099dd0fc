/*
 * Heals the player through CardManager by an amount scaled with the Bishop bonus. GetDescription
 * applies the same scaling, so the card text matches the healing Execute performs.
 */
using UnityEngine;
using System;

[Serializable()]
public class PlayerHeal : PlayerAction {
    int amount;

    public PlayerHeal(int amount) {
        this.amount = amount;
    }

    public override string Execute(CreatureCard target){
        int modifiedHeal = modifyHeal(amount);
        CardManager.Instance.HealPlayer(modifiedHeal);
        return "You healed " + modifiedHeal + " health.";
    }

    public override string GetDescription() {
        int modifiedHeal = modifyHeal(amount);
        return "Heals " + modifiedHeal + " health points";
    }
}
