/*
 * Damages the player by a random amount within an inclusive range and runs that amount through a
 * chain of modifier effects. Execute returns a log message with the final number. GetInfo shows
 * only the unmodified range.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class CreatureAttack : CreatureAction
{
	/// <summary>
	/// Both bounds are inclusive when rolling.
	/// </summary>
	public int minDamage, maxDamage;
    public CreatureAnimationType animation;
    private List<Effect> modifiers;

    // default definitions, adjust in level gen to create creature-specific difficulty
    public static int LightDamagePerLevel = 1;
    public static int MediumDamagePerLevel = 2;
    public static int HeavyDamagePerLevel = 3;

    public static int LightDamageBonusRange = 2;
    public static int MediumDamageBonusRange = 3;
    public static int HeavyDamageBonusRange = 5;

    public CreatureAttack(string name, CreatureAnimationType anim, int minDamage, int maxDamage, string audioClip) : base(name, audioClip)
	{
        this.animation = anim;
		this.minDamage = minDamage;
		this.maxDamage = maxDamage;
        modifiers = new List<Effect>();
	}

    /// <summary>
    /// The int overload of UnityEngine.Random.Range excludes its upper bound, so the +1 lets
    /// maxDamage be rolled. For example, min 2 and max 4 gives 2, 3 or 4.
    /// </summary>
    public override string Execute(CreatureCard creature)
	{
        // randomize damage
        int damage = UnityEngine.Random.Range(minDamage, maxDamage + 1);
        // apply modifiers
        foreach(Effect e in modifiers)
        {
            // Each effect receives the previous result, so the order of the list decides the final
            // value.
            damage = e.Apply(damage);
        }
        // use CardManager to damage the player
        CardManager.Instance.DamagePlayer(damage, true);
        // Reports the modified amount that was passed to DamagePlayer.
        return name + " does " + damage + " damage.";
    }

	public override string GetInfo()
	{
        StringBuilder sb = new StringBuilder();
        string damageString = minDamage + "-" + maxDamage;
        sb.Append(name).Append(": does ").Append(damageString).Append(" damage.");
        return sb.ToString();
	}

    public override CreatureAnimationType GetAnimationType()
    {
        return animation;
    }

    /// <summary>
    /// Keeps the caller's list reference rather than copying it, so later changes to m show up in
    /// Execute.
    /// </summary>
    public void setModifiers(List<Effect> m)
    {
        modifiers = m;
    }
}
