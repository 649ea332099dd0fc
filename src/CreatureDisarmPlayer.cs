/*
 * A creature action that hands the work to CardManager, which transforms the player's attack
 * cards. It is tagged with the "Medium Magic" audio clip name and the Swirl animation.
 */
using UnityEngine;
using System.Text;

public class CreatureDisarmPlayer : CreatureAction
{
	public CreatureDisarmPlayer(string name) : base(name, "Medium Magic")
	{ 
	}

    /// <summary>
    /// The card change happens entirely inside CardManager. The returned text is only the log
    /// message.
    /// </summary>
    public override string Execute(CreatureCard creature)
	{
        // use CardManager to transform the attack cards
        CardManager.Instance.CreatureDisarmPlayer();
        return "It transformed your attack cards!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Transmutes all attack cards in the player's hand to a useless bit of paper");
        return sb.ToString();
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
