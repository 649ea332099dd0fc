/*
 * A creature action that asks CardManager to reshuffle. Its info text says the player's cards are
 * discarded and new ones drawn. It uses no animation (None).
 */
using UnityEngine;
using System.Text;

public class CreatureReshufflePlayerDeck : CreatureAction
{
	public CreatureReshufflePlayerDeck(string name) : base(name, "Medium Magic")
    { 
    }

    public override string Execute(CreatureCard creature)
	{
        // use CardManager to do the shuffle
        CardManager.Instance.ReshuffleDeck();
        return "It reshuffled your hand!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Discards all the player's cards and draws new ones");
        return sb.ToString();
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.None;
    }
}
