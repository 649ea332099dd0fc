/*
 * Adds its own copy() of one stored Effect to every creature in CardManager's list. The stored
 * Effect is used here only as a template and is never attached itself.
 */
using UnityEngine;

[System.Serializable()]
public class ApplyAOEEffect : PlayerAction
{
    private Effect effect;

    public ApplyAOEEffect(Effect effect)
    {
        this.effect = effect;
    }

    public override string Execute(CreatureCard target)
    {
        foreach(CreatureCard creature in CardManager.Instance.creatureCards)
        {
            // Each creature receives a separate copy() result rather than the shared template
            // object.
            creature.AddEffect(effect.copy());
        }
        return "You applied " + effect.magnitude + " " + effect.name + "!";
    }

    public override string GetDescription()
    {
        return "Applies " + effect.magnitude + " " + effect.name + " to all enemies";
    }
}
