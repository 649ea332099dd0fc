/*
 * A creature action that heals all creatures by a fixed amount through CardManager. It returns a
 * message naming the amount and shows the Swirl animation with the "Medium Magic" audio clip name.
 */
using UnityEngine;
using System.Text;

public class HealAllCreatures : CreatureAction
{
    int amount;
	
    public HealAllCreatures(string name, int amount) : base(name, "Medium Magic")
	{
        this.amount = amount;
    }

    /// <summary>
    /// The acting creature parameter is not used.
    /// </summary>
    public override string Execute(CreatureCard creature)
    {
		// use CardManager to heal all creatures
		CardManager.Instance.HealAllCreatures(amount);
		return "It healed everyone " + amount + " hit points!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Heals all creatures by ").Append(amount).Append(" hit points");
        return sb.ToString();
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
