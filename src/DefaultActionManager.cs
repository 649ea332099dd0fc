/*
 * Picks creature actions in shuffled order, using each one once per round, then reshuffles for the
 * next round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DefaultActionManager : CreatureActionManager
{
    public List<CreatureAction> actions;
    public int nextAction;

    /// <summary>
    /// Shared by every instance.
    /// </summary>
    private static System.Random rng = new System.Random();

	public DefaultActionManager(List<CreatureAction> actions)
	{
        // Copies the list so that shuffling never reorders the caller's list.
        this.actions = new List<CreatureAction>(actions);
        shuffleList();

        nextAction = 0;
	}

    private void shuffleList()
    {
        actions = actions.OrderBy(a => rng.Next()).ToList();
    }

    /// <summary>
    /// For example, A, B, C shuffled to B, A, C returns B, then A, then C, and then reshuffles. An
    /// empty list throws on indexing.
    /// </summary>
    public override CreatureAction getNextAction()
	{
        CreatureAction action = actions[nextAction];
        nextAction++;
        if (nextAction >= actions.Count)
        {
            nextAction = 0;
            shuffleList();
        }
        return action;
	}

    public override List<CreatureAction> listActions()
    {
        return actions;
    }

    /// <summary>
    /// The copy reshuffles and starts again at index 0.
    /// </summary>
    public override CreatureActionManager Copy()
    {
        return new DefaultActionManager(actions);
    }

}
