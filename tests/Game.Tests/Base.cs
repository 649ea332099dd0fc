/*
 * Shared base for the xUnit test classes. Each test's constructor points GAME_DATA_PATH at a new
 * temporary folder and clears the static game state, and Dispose deletes that folder afterwards.
 * Because that state is static and shared, the assembly attribute turns off parallel test runs.
 * The helpers build battles: Fight starts a run for a class and calls Arena. Arena opens a floor-4
 * battle and swaps its creatures for one Rat. Tame pins a creature's health, clears its effects
 * and leaves it a single fixed attack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestBase : IDisposable
{
    protected readonly string dataPath;

    protected TestBase()
    {
        dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        EngineLoop.Reset();
        Player.SetInstance(null);
        Tracker.ResetInstance();
        CardManager.Instance = null;
        GameManager.isTutorial = false;
        PlayerCharacterController.isMenuShowing = false;
        Input.mouseButtons = new bool[3];
    }

    public void Dispose()
    {
        // A new folder per test, removed here, means nothing one test writes under it reaches the
        // next test.
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    protected static Player P { get { return Player.GetInstance(); } }

    protected static PlayerCard Card(string name)
    {
        return P.deck.library[name].Copy();
    }

    protected static string TextOf(GameObject obj)
    {
        return obj.GetComponentInChildren<Text>().text;
    }

    // A floor-4 battle whose drawn creatures give way (keeping their spots) to one Rat of known health and hit.
    protected static CardManager Arena(int health = 20, int hit = 0)
    {
        CardManager m = Scenes.Battle(4);
        // The health bar is reset in Tame as well as the numbers, so what the bar shows matches
        // the health the test sets.
        m.creatureCards.Clear();
        m.SummonCreature("Rat");
        Tame(m.creatureCards[0], health, hit);
        return m;
    }

    protected static CardManager Fight(CharacterClass c, int health = 20, int hit = 0)
    {
        Scenes.NewRun(c, 0);
        return Arena(health, hit);
    }

    protected static CreatureCard Tame(CreatureCard c, int health, int hit)
    {
        c.maxHealth = c.currentHealth = health;
        c.currentEffects.Clear();
        c.obj.GetComponentInChildren<SimpleHealthBar>().UpdateBar(health, health);
        c.actions = new NonRandomActionManager(new List<CreatureAction> { new CreatureAttack("Hit", CreatureAnimationType.None, hit, hit, "Hit") });
        return c;
    }
}
