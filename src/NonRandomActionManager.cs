/*
 * Returns its actions in a fixed order, going back to the first after the last. The constructor
 * copies the given list, so changing the caller's list afterwards has no effect here.
 */
using System.Collections.Generic;
using UnityEngine;

public class NonRandomActionManager : CreatureActionManager
{
    public List<CreatureAction> actions;
    public int nextAction;

    public NonRandomActionManager(List<CreatureAction> actions)
    {
        this.actions = new List<CreatureAction>(actions);
        this.nextAction = 0;
    }
    public override CreatureAction getNextAction()
    {
        // An empty action list makes this index throw.
        CreatureAction result = actions[nextAction];
        nextAction++;
        if(nextAction >= actions.Count)
        {
            nextAction = 0;
        }
        return result;
    }

    public override List<CreatureAction> listActions()
    {
        return actions;
    }
    public override CreatureActionManager Copy()
    {
        // The copy starts again at the first action.
        return new NonRandomActionManager(actions);
    }
}
