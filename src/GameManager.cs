using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Holds the run: the chosen class, the saved game state, and the encounters of the next battle.
/// </summary>
public class GameManager : MonoBehaviour
{
    public const string Version = "1.0";
    public static CharacterClass characterClass;
    public static int characterAvatar;
    public static bool isTutorial;
    public static GameManager Instance;

    public SaveGame CurrentGameState = new SaveGame(new List<Floor>(), 0);

    /// <summary>
    /// The encounters of the current battle; experience and gold are worked out from their levels.
    /// </summary>
    private List<Encounter> encounters = new List<Encounter>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Picks one entry of the current floor's table and spawns it with its pets.
    /// </summary>
    public List<Encounter> DrawEncounters()
    {
        List<MonsterSpawnInfo> table = WanderingMonsters.Instance.GetEncountersForLevel(CurrentGameState.CurrentFloor);
        encounters = WanderingMonsters.Instance.SpawnMonstersFromInfo(table[Random.Range(0, table.Count)]);
        return encounters;
    }

    public int CalculateExperience()
    {
        int experience = 0;
        foreach (Encounter encounter in encounters)
        {
            experience += encounter.level;
        }
        return experience;
    }

    public int CalculateGold()
    {
        return 2 * CalculateExperience();
    }

    private static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "savegame.dat"); }
    }

    /// <summary>
    /// IO errors are left to the caller.
    /// </summary>
    public void SaveToFile()
    {
        CurrentGameState.PlayerState = Player.GetInstance();
        CurrentGameState.TrackerState = Tracker.GetInstance();
        using (FileStream file = File.Create(SavePath))
        {
            Formatter().Serialize(file, CurrentGameState);
        }
    }

    /// <summary>
    /// Continues the saved run: its player, tracker and class become the current ones.
    /// </summary>
    public void LoadFromFile()
    {
        using (FileStream file = File.OpenRead(SavePath))
        {
            CurrentGameState = (SaveGame)Formatter().Deserialize(file);
        }
        Player.SetInstance(CurrentGameState.PlayerState);
        Tracker.SetInstance(CurrentGameState.TrackerState);
        characterClass = CurrentGameState.PlayerState.characterClass;
        characterAvatar = CurrentGameState.PlayerState.characterAvatar;
    }

    /// <summary>
    /// Starts over with an empty run. The save file stays.
    /// </summary>
    public void Clear()
    {
        Player.ClearInstance();
        Tracker.ResetInstance();
        CurrentGameState = new SaveGame(new List<Floor>(), 0);
    }

    private static BinaryFormatter Formatter()
    {
        SurrogateSelector selector = new SurrogateSelector();
        selector.AddSurrogate(typeof(System.Random), new StreamingContext(StreamingContextStates.All), new RandomSurrogate());
        return new BinaryFormatter { SurrogateSelector = selector };
    }
}
