/// <summary>
/// One entry of the encounter table: Min to Max creatures of one kind, their level offset from the
/// floor, and an optional Pet entry spawned with them.
/// </summary>
public class MonsterSpawnInfo
{
    public string Name;
    public int Min;
    public int Max;
    public int LevelModifier;
    public MonsterSpawnInfo Pet;

    public MonsterSpawnInfo(string name, int min, int max, int levelModifier = 0, MonsterSpawnInfo pet = null)
    {
        this.Name = name;
        this.Min = min;
        this.Max = max;
        this.LevelModifier = levelModifier;
        this.Pet = pet;
    }
}
