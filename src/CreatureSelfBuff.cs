/*
 * Base for actions that put an effect on the acting creature. Execute adds the result of copy() on
 * the stored effect and returns the fixed verb message. GetInfo swaps the {spr} marker in the
 * description for a sprite tag holding the effect's sprite index.
 */
using UnityEngine;
using System.Text;
public class CreatureSelfBuff : CreatureAction
{
    protected Effect effect;
    protected string description;
    protected string verb;

    public CreatureSelfBuff(string name, string description, string verb, Effect effect, string audioClip) : base(name, audioClip)
    {
        this.effect = effect;
        this.description = description;
        this.verb = verb;
    }

    public override string Execute(CreatureCard creature)
    {
        // Adds a copy each turn rather than the stored template itself.
        creature.AddEffect(effect.copy());
        return verb;
    }

    public override string GetInfo()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": ").Append(substituteSpriteInfo(description));
        return sb.ToString();
    }

    /// <summary>
    /// For example, "Blocks {spr} the next 5 damage." with spriteIdx 3 becomes "Blocks
    /// &lt;sprite=3&gt; the next 5 damage."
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
