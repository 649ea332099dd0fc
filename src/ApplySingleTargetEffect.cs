/*
 * Attaches a copy() of a stored Effect to the targeted creature, so the stored instance stays
 * reusable as a template. Both the message and the description report its magnitude and name.
 */
using UnityEngine;

[System.Serializable]
public class ApplySingleTargetEffect : PlayerAction {
    private Effect effect;

    public ApplySingleTargetEffect(Effect effect) {
        this.effect = effect;
    }

    public override string Execute(CreatureCard target) {
        target.AddEffect(effect.copy());
        return "You applied " + effect.magnitude + " " + effect.name + "!";
    }

    public override string GetDescription() {
        return "Applies " + effect.magnitude + " " + effect.name;
    }
}
