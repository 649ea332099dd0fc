/*
 * Creature action that takes a fixed amount of gold from the player through CardManager and
 * returns a message saying how much was stolen.
 */
using System.Text;

public class StealGoldAction : CreatureAction
{
    private int amount;
    public StealGoldAction(string name, int amount) : base(name, "Small Coins") {
        this.amount = amount;
    }
    public override string Execute(CreatureCard creature)
    {
        CardManager.Instance.PlayerLoseGold(amount);
        return "It stole " + amount + " gold!";
    }

    public override string GetInfo()
    {
        StringBuilder result = new StringBuilder();
        // The info text says the stolen gold is destroyed, not moved to the creature.
        result.Append(name).Append(": Steals ").Append(amount).Append(" from your stash and permanently destroys it");
        return result.ToString();
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
