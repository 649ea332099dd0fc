using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A creature in battle, made by CreatureBlueprint.Create. obj is its scene object.
/// </summary>
public class CreatureCard
{
    public string name;
    public string prefab;
    public int maxHealth;
    public int currentHealth;
    public CreatureActionManager actions;
    public List<string> sayings;
    public int level;
    public string info;
    public bool isUndead;
    public GameObject obj;
    public List<Effect> currentEffects;

    public CreatureCard(string name, string prefab, int health, CreatureActionManager actions, List<string> sayings, int level, string info)
    {
        this.name = name;
        this.prefab = prefab;
        this.maxHealth = health;
        this.currentHealth = health;
        this.actions = actions;
        this.sayings = sayings;
        this.level = level;
        this.info = info;
        currentEffects = new List<Effect>();
    }

    public void AddEffect(Effect e)
    {
        // Only the player's cards poison creatures, so Poison lands with the player's class bonus.
        if (e.name == "Poison")
        {
            e.magnitude = Player.modifyPoisonAmount(e.magnitude);
        }
        currentEffects.Add(e);
    }

    public void RemoveEffect(Effect e)
    {
        currentEffects.Remove(e);
    }
}
