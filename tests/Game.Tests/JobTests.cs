/*
 * Exercises a whole run through the game's screens: starting a run, battles, creature turns,
 * victory rewards, the treasure chest, settings, save and exit, past runs and an asteroid script.
 * Scenes builds each screen. EngineLoop advances frames or time so that timed closes, animations
 * and scene loads happen. Assertions read UI text, player state and Tracker counts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests : TestBase
{
    [Fact]
    public void NewRunShowsClassStatsAndDeck()
    {
        Scenes.NewRun(CharacterClass.Viking, 1);
        GameObject panel = Scenes.StatsPanel();
        // Children 2 to 5 of the stats panel hold level, health, experience and gold, in that
        // order.
        string[] texts = Enumerable.Range(2, 4).Select(i => panel.transform.GetChild(i).GetComponent<Text>().text).ToArray();
        Assert.Equal(new[] { "level: 1", "health: 30/30", "experience: 0/4", "gold: 0" }, texts);
        Assert.Equal("Seed: " + LevelStateManager.Instance.seed + "\nVersion: 1.0", Scenes.SeedLabel().text);
        Assert.Equal(7, P.deck.originalCards.Count);
        // A new run's deck has 7 cards, and for the Viking the last is Fury Strike.
        Assert.Equal("Fury Strike", P.deck.originalCards[6].name);
    }

    [Fact]
    public void CardsShowCostsAndClassDescriptions()
    {
        Scenes.NewRun(CharacterClass.Sorcerer, 0);
        var lib = P.deck.library;
        // A spend-all card shows X as its cost, and every library card must have some description.
        Assert.Equal("X", lib["Psychic Blast"].EnergyCostStr);
        Assert.Equal("Spend all energy. Deals 5 damage to all enemies per energy spent. Exhaust. ", lib["Psychic Blast"].GetDescription());
        Assert.All(lib.Values, c => Assert.NotEmpty(c.GetDescription()));
    }

    [Fact]
    public void PlayingACardHitsTheCreature()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(1);
        Assert.True(m.BattleMode);
        Assert.Equal(5, m.hand.Count);
        Assert.Equal(4, m.EnergyLeft);
        CreatureCard target = m.creatureCards[0];
        int health = target.currentHealth;
        // Sword costs 2 of the 4 energy and deals 8, and the played card leaves the hand.
        m.PlayCard(m.hand.First(c => c.name == "Sword"), target);
        Assert.Equal(health - 8, target.currentHealth);
        Assert.Equal(2, m.EnergyLeft);
        Assert.Equal(4, m.hand.Count);
        Assert.StartsWith("You did 8 physical damage.\n", m.BattleLog.text);
    }

    [Fact]
    public void CreaturesTakeTheirTurns()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(1);
        m.EndTurn();
        string log = m.BattleLog.text;
        Assert.All(m.creatureCards, c => Assert.Contains(c.name + ": ", log));
        // Sums every "does N damage." figure in the log, so the player's loss from 25 matches the
        // creature attacks whatever they rolled.
        int dealt = Regex.Matches(log, @"does (\d+) damage\.").Cast<Match>().Sum(x => int.Parse(x.Groups[1].Value));
        Assert.Equal(25 - dealt, P.health);
        Assert.Equal(4, m.EnergyLeft);
        Assert.Equal(5, m.hand.Count);
        // The Bump or Swirl effect objects are spawned by the turn and must be gone after 1.2
        // seconds of engine time.
        Assert.Contains(EngineLoop.SceneObjects, o => o.name == "Bump" || o.name == "Swirl");
        EngineLoop.RunFor(1.2f);
        Assert.DoesNotContain(EngineLoop.SceneObjects, o => o.name == "Bump" || o.name == "Swirl");
    }

    [Fact]
    public void EncountersComeFromTheFloorAndSummonsAddMore()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(10);
        // Floor 10 yields this fixed group with these levels, and every health bar starts full.
        Assert.Equal(new[] { "Undead Lord", "Grim Reaper", "Skeleton Warrior", "Skeleton Archer" }, m.creatureCards.Select(c => c.name));
        Assert.Equal(new[] { 16, 16, 12, 12 }, m.creatureCards.Select(c => c.level));
        Assert.All(m.creatureCards, c => Assert.Equal(c.maxHealth, c.obj.GetComponentInChildren<SimpleHealthBar>().currentValue));
        // A summon adds a fifth creature at the floor's level, 10.
        Assert.True(m.SummonCreature("Rat"));
        Assert.Equal(5, m.creatureCards.Count);
        Assert.Equal(10, m.creatureCards[4].level);
    }

    [Fact]
    public void VictoryGivesExperienceGoldAndLevels()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(4);
        m.creatureCards.ForEach(c => c.currentHealth = 1);
        m.PlayCard(Card("Fireball"), null);
        Assert.False(m.BattleMode);
        Assert.True(m.TreasureCanvas.activeSelf);
        Assert.Equal("32 gold", m.TreasureCanvas.transform.GetChild(2).GetComponent<Text>().text);
        Assert.Equal("16 xp", m.TreasureCanvas.transform.GetChild(3).GetComponent<Text>().text);
        // 16 xp from level 1 pays 4 to reach level 2 and then 8 to reach level 3, leaving 4. This
        // matches the 14 xp row in RunStateTests. A victory also records no past run.
        Assert.Equal(new[] { 1, 32, 3, 4 }, new[] { Tracker.GetInstance().Encounters, P.gold, P.level, P.experience });
        SignDialog dialog = PlayerCharacterController.Instance.LevelUpDialog;
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("You reached level 3!\nYou gained 1 energy.", dialog.ContentText.text);
        Assert.Empty(PastRun.LoadAllByDate());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(-1)]
    public void TreasureChestGivesGoldAndTheClickedCard(int pick)
    {
        Scenes.NewRun(CharacterClass.Nomad, 0);
        // The fixed seed makes the two offered cards repeatable, and the 30-gold chest leaves the
        // player with 50.
        P.deck.rng = new System.Random(3);
        TreasureMenu menu = Scenes.TreasureChest(30);
        string[] names = menu.treasure.cards;
        Assert.NotEqual(names[0], names[1]);
        Assert.Equal(50, P.gold);
        Assert.Equal("30 gold pieces", menu.transform.GetChild(2).GetComponent<Text>().text);
        // Children 6 and 7 are the card choices, named after the offered cards.
        Assert.Equal(names, new[] { 6, 7 }.Select(i => menu.transform.GetChild(i).name));
        Scenes.Click(menu.transform.position + new Vector3(0, 150, 0));
        // -1 skips. 0 or 1 clicks that card before confirming, so only a pick adds an eighth card,
        // at index 7.
        if (pick < 0)
        {
            menu.SkipButtonPressed();
        }
        else
        {
            Scenes.Click(menu.transform.GetChild(6 + pick).position);
            menu.ConfirmButtonPressed();
        }
        // Closing is timed, so half a second must pass before the menu and the menu flag are both
        // off.
        EngineLoop.RunFor(0.5f);
        Assert.False(menu.gameObject.activeSelf);
        Assert.False(PlayerCharacterController.isMenuShowing);
        Assert.Equal(pick < 0 ? 7 : 8, P.deck.originalCards.Count);
        if (pick >= 0) Assert.Equal(names[pick], P.deck.originalCards[7].name);
    }

    [Fact]
    public void SettingsTogglesAndClickOutsideCloses()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        Settings s = Scenes.SettingsOverlay();
        Assert.True(PlayerCharacterController.isMenuShowing);
        Assert.Equal("Save and Exit", TextOf(s.saveExitButton));
        Assert.Equal("Sound: On", TextOf(s.toggleSoundButton));
        s.ToggleSoundClicked();
        s.ToggleMusicClicked();
        Assert.Equal("Sound: Off", TextOf(s.toggleSoundButton));
        Assert.Equal("Music: Off", TextOf(s.toggleMusicButton));
        Assert.True(NoiseMaker.Instance.IsMuted() && MusicMaker.Instance.IsMuted());
        // A click 100 right and 50 up of the centre keeps the overlay open. One 300 to the right
        // closes it and clears the menu flag.
        Scenes.Click(s.transform.position + new Vector3(100, 50, 0));
        Assert.True(s.gameObject.activeSelf);
        Scenes.Click(s.transform.position + new Vector3(300, 0, 0));
        Assert.False(s.gameObject.activeSelf);
        Assert.False(PlayerCharacterController.isMenuShowing);
    }

    [Fact]
    public void SaveAndExitThenContinue()
    {
        Scenes.NewRun(CharacterClass.Hoodlum, 1);
        P.gold = 42;
        Settings s = Scenes.SettingsOverlay();
        s.SaveExitClicked();
        Assert.Equal("saving...", s.savingText.GetComponent<Text>().text);
        Assert.False(s.buttonsGroup.activeSelf);
        // Saving is timed. After a second the main menu scene is active and the deck is cleared.
        EngineLoop.RunFor(1f);
        Assert.Equal("NewMenu", SceneManager.activeSceneName);
        Assert.Empty(P.deck.originalCards);

        EngineLoop.Reset();
        // Presetting another class shows that loading replaces it with the saved Hoodlum run.
        GameManager.characterClass = CharacterClass.Crusader;
        Scenes.Common();
        GameManager.Instance.LoadFromFile();
        Assert.Equal(CharacterClass.Hoodlum, GameManager.characterClass);
        Assert.Equal(42, P.gold);
    }

    [Fact]
    public void PastRunsByDateAndScoreAndNextUnlock()
    {
        Scenes.NewRun(CharacterClass.Viking, 0);
        foreach (int gold in new[] { 5, 500, 50 })
        {
            P.gold = gold;
            PastRun run = new PastRun();
            if (gold == 500) run.DidWin(); else run.DidLose();
            run.Save();
        }
        // The runs were saved with 5, 500 and 50 gold. The date list puts the newest first, and
        // the score list orders them highest first.
        Assert.Equal(new[] { 50, 500, 5 }, PastRun.LoadAllByDate().Select(r => r.gold));
        Assert.Equal(new[] { 500, 50, 5 }, PastRun.LoadAllByScore().Select(r => r.gold));
        UnlockClassDialog dialog = Scenes.UnlockDialog();
        // With one win recorded, the next class to unlock is the Sorcerer.
        Assert.Equal("Win a run to unlock the Sorcerer!", dialog.UnlockText.GetComponent<Text>().text);
        dialog.OkayButtonPressed();
        Assert.False(dialog.gameObject.activeSelf);
    }

    [Fact]
    public void AsteroidGoesWhenUnseen()
    {
        GameObject asteroid = Scenes.Make("Asteroid");
        asteroid.AddComponent<DigitalRubyShared.AsteroidScript>();
        EngineLoop.RunFrames(1);
        Assert.Contains(asteroid, EngineLoop.SceneObjects);
        // One frame lets the script start. After the invisibility message, the asteroid must be
        // gone by the next frame.
        asteroid.SendMessage("OnBecameInvisible");
        EngineLoop.RunFrames(1);
        Assert.DoesNotContain(asteroid, EngineLoop.SceneObjects);
    }
}
