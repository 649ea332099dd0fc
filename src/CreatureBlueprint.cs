/*
 * Holds the fixed stats of one kind of creature and builds CreatureCard instances from them at a
 * chosen level. Create rolls health using the rng of the player's deck and gives each card its own
 * copy of the action manager, while the sayings list and info text are passed on unchanged.
 */
using System.Collections.Generic;

public class CreatureBlueprint
{
    public string name;
    public string prefab;
    public int hitDie;
    public CreatureActionManager actions;
    public List<string> sayings;
    public string info;
    public List<Effect> startingEffects;
    public bool isUndead;

    /// <summary>
    /// Wraps a plain list of actions in a DefaultActionManager and then runs the other constructor.
    /// </summary>
    public CreatureBlueprint(string name, string prefab, int hitDie, List<CreatureAction> attacks, List<string> sayings, string info) : this(name, prefab, hitDie, new DefaultActionManager(attacks), sayings, info)
    {

    }
    public CreatureBlueprint(string name, string prefab, int hitDie, CreatureActionManager attacks, List<string> sayings, string info)
    {
        this.name = name;
        this.prefab = prefab;
        this.hitDie = hitDie;
        this.actions = attacks;
        this.sayings = sayings;
        this.info = info;
        // Every blueprint starts with no starting effects and as not undead.
        startingEffects = new List<Effect>();
        isUndead = false;
    }
    public CreatureCard Create(int level)
    {
        // Copying the manager keeps per-card state, such as an action cursor or a one-time flag,
        // from being shared by cards made from the same blueprint.
        return new CreatureCard(name, prefab, genHealthAtLevel(level), actions.Copy(), sayings, level, info){isUndead = isUndead};
    }
    private int genHealthAtLevel(int level)
    {
        // Health starts at hitDie, and each level above 1 adds rng.Next(1, hitDie); for example,
        // hitDie 8 at level 3 adds two such rolls to 8.
        int health = hitDie;
        for (int i = 1; i < level; i++)
        {
            health = health + Player.GetInstance().deck.rng.Next(1, hitDie);
        }
        // Only level 1 creatures get this extra roll of rng.Next(0, hitDie / 2).
        if(level == 1)
        {
            health = health + Player.GetInstance().deck.rng.Next(0, hitDie / 2);
        }
        return health;
    }
}
