/*
 * A creature action that hands the work to CardManager, which transforms every non-attack card in
 * the player's hand. It returns a message saying so, and is tagged with "Medium Magic" audio and
 * the Swirl animation.
 */
using UnityEngine;
using System.Text;

public class CreatureUnshieldPlayer : CreatureAction
{
    public CreatureUnshieldPlayer(string name) : base(name, "Medium Magic")
    { 
    }

    public override string Execute(CreatureCard creature)
	{
        // use CardManager to transform the non-attack cards
        CardManager.Instance.CreatureUnshieldPlayer();
        return "It transformed your non-attack cards!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Transmutes all cards EXCEPT attack cards from the player's hand into useless bits of paper");
        return sb.ToString();
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
