/*
 * Picks the creature's actions: the summon is used on the first turn that has a free creature
 * spot, then every later pick is a random choice among the other actions. The one-time flag
 * belongs to each instance, and Copy shares the same action objects but starts with the flag
 * cleared.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SummonOnceThenRepeatOtherActions : CreatureActionManager
{
    public SummonMinion summonAction;
    public CreatureAction[] otherActions;
    public bool hasDoneFirstAction;

    public SummonOnceThenRepeatOtherActions(SummonMinion summon, params CreatureAction[] others)
    {
        this.summonAction = summon;
        this.otherActions = others;
        this.hasDoneFirstAction = false;

    }

    public override CreatureAction getNextAction()
    {
        // With no free spot the summon is put off, not dropped, and it is tried again on the next
        // call.
        if (!hasDoneFirstAction && CardManager.Instance.GetAvailableCreatureSpots().Count > 0)
        {
            hasDoneFirstAction = true;
            return summonAction;
        }
        else
        {
            // Random.Range with int bounds leaves out the upper bound, so every other action is
            // equally likely; an empty array throws here.
            return otherActions[UnityEngine.Random.Range(0, otherActions.Length)];
        }
    }

    public override List<CreatureAction> listActions()
    {
        // The summon is listed first, before the other actions.
        List<CreatureAction> results = new List<CreatureAction> { summonAction };
        results.AddRange(otherActions);
        return results;
    }

    public override string getActionInfo()
    {
        StringBuilder result = new StringBuilder();

        // The summon's line is followed by an empty line before the other actions.
        result.Append(summonAction.GetInfo()).Append(" Only does this once, on the first turn it can.").Append("\n");
        foreach (CreatureAction action in otherActions)
        {
            result.Append("\n").Append(action.GetInfo());
        }

        return result.ToString();
    }
    public override CreatureActionManager Copy()
    {
        return new SummonOnceThenRepeatOtherActions(summonAction, otherActions);
    }
}
