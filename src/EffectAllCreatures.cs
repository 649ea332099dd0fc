/*
 * Hands one stored effect to CardManager, which applies it to all creatures, and returns a fixed
 * verb message. GetInfo replaces {spr} in the description with a sprite tag built from the
 * effect's sprite index, the same way CreatureSelfBuff does.
 */
using UnityEngine;
using System.Text;

public class EffectAllCreatures : CreatureAction
{
    protected Effect effect;
    protected string description;
    protected string verb;

    public EffectAllCreatures(string name, string description, string verb, Effect effect, string audioClip) : base(name, audioClip)
    {
        this.effect = effect;
        this.description = description;
        this.verb = verb;
    }

    public override string Execute(CreatureCard creature)
    {
        // Passes the stored effect itself, not a copy. Any copying is left to CardManager.
        CardManager.Instance.EffectAllCreatures(effect);
        return verb;
    }

    public override string GetInfo()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": ").Append(substituteSpriteInfo(description));
        return sb.ToString();
    }

    /// <summary>
    /// For example, "Weakens {spr}" with spriteIdx 2 becomes "Weakens &lt;sprite=2&gt;".
    /// </summary>
    private string substituteSpriteInfo(string orig)
    {
        if (orig.Contains("{spr}"))
        {
            return orig.Replace("{spr}", "<sprite=" + effect.spriteIdx + ">");
        }
        return orig;
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
