/*
 * Sets the energy cost of the next card played by passing a fixed value to CardManager. That same
 * value appears in both the description and the result message.
 */
using UnityEngine;
using System;

[Serializable()]
public class NextCardCostsAction : PlayerAction
{
    private int nextCardCost;

    public NextCardCostsAction(int n)
    {
        this.nextCardCost = n;
    }

    public override string Execute(CreatureCard target)
    {
        CardManager.Instance.SetNextCardCost(nextCardCost);
        return "The next card you play will cost " + nextCardCost + " energy";
    }

    public override string GetDescription()
    {
        return "The next card you play will cost " + nextCardCost + " energy";
    }
}
