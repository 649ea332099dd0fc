/// <summary>
/// A dungeon floor of the saved run. SaveGame only lists them.
/// </summary>
[System.Serializable]
public class Floor
{
}
