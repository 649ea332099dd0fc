using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes effects by name. Every call gives a new effect, so callers may change it freely.
/// </summary>
public class EffectsLib
{
    /// <summary>
    /// Each effect's sprite index in the text sprite sheet.
    /// </summary>
    private static readonly Dictionary<string, int> spriteIndices = new Dictionary<string, int>
    {
        { "Block", 0 }, { "Dodge", 1 }, { "Ethereal", 2 }, { "Strength", 3 }, { "Weak", 4 },
        { "Enrage", 5 }, { "Vampiric", 6 }, { "Poison", 7 }, { "Burning", 8 }, { "Stun", 9 }
    };

    /// <summary>
    /// An unknown name is logged as an error and returns null.
    /// </summary>
    public static Effect EffectByName(string name, int magnitude)
    {
        int spriteIdx;
        if (spriteIndices.TryGetValue(name, out spriteIdx))
        {
            return new Effect(name, magnitude, spriteIdx);
        }

        Debug.LogError("Can't find effect '" + name + "'!");
        return null;
    }
}
