/*
 * A creature action that damages the acting creature itself by a fixed amount through CardManager
 * and reports that amount. It shows the Shake animation.
 */
using UnityEngine;
using System.Text;

public class CreatureHarmSelf : CreatureAction
{
    private int amount;

	public CreatureHarmSelf(string name, int amount) : base(name, "Atonal Attack")
	{
        this.amount = amount;
    }

    /// <summary>
    /// The creature passed in by the caller is the one damaged, so the harm lands on whichever
    /// creature runs this action.
    /// </summary>
    public override string Execute(CreatureCard creature)
	{
		// use CardManager to damage the creature
		CardManager.Instance.DealDamageToCreature(creature, amount);
		return "It did " + amount + " damage to itself!";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": Deals ").Append(amount).Append(" damage to itself");
        return sb.ToString();
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Shake;
    }
}
