using System;
using System.Linq;

/// <summary>
/// Class unlocks: the Crusader is open from the start, and each won run in PastRun's history opens
/// the next class in CharacterClass order.
/// </summary>
public class Achievements
{
    private static Achievements instance;

    public static Achievements Instance()
    {
        if (instance == null)
        {
            instance = new Achievements();
        }
        return instance;
    }

    public string NextUnlockMessage()
    {
        int unlocked = 1 + PastRun.LoadAllByDate().Count(run => run.didWin);
        if (unlocked >= Enum.GetValues(typeof(CharacterClass)).Length)
        {
            return "Every class is unlocked!";
        }
        return "Win a run to unlock the " + (CharacterClass)unlocked + "!";
    }
}
