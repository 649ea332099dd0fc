/*
 * A creature turn with no effect. Execute returns "...", and GetInfo shows caller-supplied info
 * text.
 */
using UnityEngine;

public class CreatureDoNothing : CreatureAction
{
    /// <summary>
    /// Displayed after the name by GetInfo and never used by Execute.
    /// </summary>
    private string info;
	
    public CreatureDoNothing(string name, string info) : base(name, "Summon")
	{
        this.info = info;
    }

    public override string Execute(CreatureCard creature)
	{
        return "...";
    }

	public override string GetInfo()
	{
        return name + ": " + info;
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
