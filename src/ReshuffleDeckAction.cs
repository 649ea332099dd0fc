/*
 * Asks CardManager to reshuffle the deck. It ignores the target and takes no settings, so every
 * instance behaves the same way.
 */
using System;
using UnityEngine;
[Serializable()]
public class ReshuffleDeckAction : PlayerAction
{
    

    public ReshuffleDeckAction(){
    }

    public override string Execute(CreatureCard target)
    {
        CardManager.Instance.ReshuffleDeck();
        return "You discarded your deck and drew all new cards";
    }

    public override string GetDescription()
    {
        return "Discard your hand and draw all new cards";
    }
}
