/*
 * Creature action that asks CardManager to summon a minion by name. It returns one message when
 * the summon works and another when it does not.
 */
using System.Text;

public class SummonMinion : CreatureAction
{
    private string minionName;
    public SummonMinion(string name, string minionName) : base(name, "Summon")
    {
        this.minionName = minionName;
    }
    public override string Execute(CreatureCard creature)
    {
        // SummonCreature's result picks which of the two messages is returned; nothing else
        // changes here either way.
        bool hasSummoned = CardManager.Instance.SummonCreature(minionName);
        if (hasSummoned)
        {
            return "It summoned a " + minionName + "!";
        }
        else
        {
            return "It tried to summon a " + minionName + ", but couldn't!";
        }
    }

    public override string GetInfo()
    {
        StringBuilder result = new StringBuilder();
        result.Append(name).Append(": Summons a ").Append(minionName).Append(".");
        return result.ToString();
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
