/*
 * A creature action that heals the player by a fixed amount through CardManager and returns a
 * message naming the amount. It shows the Swirl animation and is tagged with the "Summon" audio
 * clip name.
 */
using UnityEngine;
using System.Text;

public class CreatureHealPlayer : CreatureAction
{
    int amount;
	
    public CreatureHealPlayer(string name, int amount) : base(name, "Summon")
	{
        this.amount = amount;
    }

    /// <summary>
    /// Any capping of the healing is left to CardManager.
    /// </summary>
    public override string Execute(CreatureCard creature)
    {
		// use CardManager to heal the player
		CardManager.Instance.HealPlayer(amount);
		return "It healed you " + amount + " hit points!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Heals the player ").Append(amount).Append(" hit points!");
        return sb.ToString();
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
