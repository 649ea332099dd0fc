using System;

/// <summary>
/// A status on a creature, such as Block 5 or Poison 3. Apply changes the creature's outgoing
/// attack damage; CardManager carries out the other rules. Serializable because cards in the saved
/// deck hold effects.
/// </summary>
[Serializable]
public class Effect
{
    public string name;
    public int magnitude;
    /// <summary>
    /// The effect's sprite in the text sprite sheet.
    /// </summary>
    public int spriteIdx;
    /// <summary>
    /// Above 0, the turns of its creature it lasts, counting the turn it was gained.
    /// </summary>
    public int expiresAfterTurns;

    public Effect(string name, int magnitude, int spriteIdx)
    {
        this.name = name;
        this.magnitude = magnitude;
        this.spriteIdx = spriteIdx;
        this.expiresAfterTurns = 0;
    }

    public Effect copy()
    {
        return (Effect)MemberwiseClone();
    }

    public int Apply(int damage)
    {
        // Strength adds its magnitude; Weak takes a quarter off, rounding down.
        if (name == "Strength")
        {
            return damage + magnitude;
        }
        if (name == "Weak")
        {
            return damage * 3 / 4;
        }
        return damage;
    }
}
