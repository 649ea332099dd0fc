using UnityEngine;

/// <summary>
/// A creature waiting to be fought, named as in Creatures, with the level it spawns at.
/// </summary>
[System.Serializable]
public class Encounter
{
    public string name;
    public Vector2Int position;
    public int level;

    public Encounter(string name, Vector2Int position)
    {
        this.name = name;
        this.position = position;
    }
}
