/*
 * Takes gold from monsters through CardManager.TaxMonsters. The message reports the gold that call
 * returns, while the description shows the per-monster amount.
 */
using UnityEngine;
using System;

[Serializable()]
public class TaxMonstersAction : PlayerAction
{
    private int amount;

    public TaxMonstersAction(int amount)
    {
        this.amount = amount;
    }

    public override string Execute(CreatureCard target)
    {
        int goldGained = CardManager.Instance.TaxMonsters(amount);
        return "You gained " + goldGained + " gold.";
    }

    public override string GetDescription()
    {
        return "Gain " + amount + " gold from each active monster";
    }
}
