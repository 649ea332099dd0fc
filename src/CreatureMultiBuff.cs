/*
 * Combines several actions into one turn. Execute runs each sub-action in list order on the same
 * creature and joins their messages. This object's own animation, audio clip and description stand
 * in for those of the sub-actions.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
public class CreatureMultiBuff : CreatureAction
{
    public List<CreatureAction> actions;
    public CreatureAnimationType animation;
    public string description;

    public CreatureMultiBuff(string name, CreatureAnimationType anim, List<CreatureAction> actions, string description, string audioClip) : base(name, audioClip)
    {
        this.animation = anim;
        // The list is stored by reference, not copied.
        this.actions = actions;
        this.description = description;
    }

    /// <summary>
    /// Each message is followed by a space, so the result ends with a trailing space. An empty list
    /// gives an empty string.
    /// </summary>
    public override string Execute(CreatureCard creature)
    {
        StringBuilder sb = new StringBuilder();
        foreach (CreatureAction ca in actions)
        {
            sb.Append(ca.Execute(creature));
            sb.Append(" ");
        }
        return sb.ToString();
    }

    public override string GetInfo()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(name).Append(": ").Append(description);
        return sb.ToString();
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return animation;
    }
}
