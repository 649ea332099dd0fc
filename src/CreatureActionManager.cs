using System.Collections.Generic;
using UnityEngine;
using System.Text;

public abstract class CreatureActionManager
{
	public abstract CreatureAction getNextAction();
    public abstract List<CreatureAction> listActions();

    /// <summary>
    /// Lets each creature hold its own cycling state.
    /// </summary>
    public abstract CreatureActionManager Copy();

    // abstract + protected constructor form a very close
    // equivalent to defining a Java interface
    protected CreatureActionManager()
	{

	}

    // virtual means "has an implementation in this class"
    // subclasses can leave well alone, or "override" it
    // giving it a new implementation
    public virtual string getActionInfo()
    {
        StringBuilder b = new StringBuilder();
        bool first = true;
        foreach(CreatureAction a in listActions())
        {
            // The separator goes before every entry but the first, so there are no trailing blank
            // lines. An empty action list gives an empty string.
            if (!first) b.Append("\n\n"); else first = false;
            b.Append(a.GetInfo());
        }
        return b.ToString();
    }
}
