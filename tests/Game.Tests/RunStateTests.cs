/*
 * Covers level-ups, saving and loading a run, the tutorial exit, and the past-run records behind
 * scores and class unlocks. Each test sets player, Tracker or PlayerPrefs state directly. It then
 * checks what CheckLevelUp, SaveToFile and LoadFromFile, Settings, PastRun or Achievements
 * produce.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RunStateTests : TestBase
{
    /// <summary>
    /// A Viking at level 1 needs 4 xp. With 3 nothing changes. With 4 it reaches level 2 with 0
    /// left and max health 34. With 14 it pays 4 then 8, reaching level 3 with 2 left, max 38 and
    /// one more energy. The dialog shows only when a level is gained.
    /// </summary>
    [Theory]
    [InlineData(3, 30, 1, 3, 30, 30, 4, null)]
    [InlineData(4, 10, 2, 0, 34, 18, 4, "You reached level 2!")]
    [InlineData(14, 30, 3, 2, 38, 38, 5, "You reached level 3!\nYou gained 1 energy.")]
    public void LevelUpCarriesExperienceOver(int xp, int health, int level, int xpLeft, int maxHealth, int healthAfter, int energy, string dialog)
    {
        Scenes.NewRun(CharacterClass.Viking, 0);
        P.health = health;
        P.experience = xp;
        P.CheckLevelUp();
        Assert.Equal(new[] { level, xpLeft, maxHealth, healthAfter, energy }, new[] { P.level, P.experience, P.maxHealth, P.health, P.maxEnergy });
        Assert.Equal("level: " + level, LevelController.Instance.GetComponent<Text>().text);
        SignDialog sign = PlayerCharacterController.Instance.LevelUpDialog;
        Assert.Equal(dialog != null, sign.gameObject.activeSelf);
        if (dialog != null) Assert.Equal(dialog, sign.ContentText.text);
    }

    [Fact]
    public void SaveThenLoadRestoresTheRun()
    {
        Scenes.NewRun(CharacterClass.Nomad, 1);
        PlayerCard horcrux = Card("Horcrux");
        ((GrowingWeapon)horcrux.action).damage = 15;
        P.deck.originalCards.Add(horcrux);
        P.gold = 77;
        Tracker.GetInstance().IncrementEncountersDefeated();
        Tracker.GetInstance().IncrementTilesWalked();
        GameManager.Instance.CurrentGameState.CurrentFloor = 5;
        GameManager.Instance.SaveToFile();
        // Names are taken after saving so the reloaded deck can be compared card by card,
        // including the Horcrux at index 7.
        string[] names = P.deck.originalCards.Select(c => c.name).ToArray();

        EngineLoop.Reset();
        // Singletons and engine state are cleared and the class is preset differently, so every
        // checked value must come from the file.
        Player.SetInstance(null);
        Tracker.ResetInstance();
        GameManager.characterClass = CharacterClass.Crusader;
        GameManager.characterAvatar = 0;
        Scenes.Common();
        GameManager.Instance.LoadFromFile();
        Assert.Equal(CharacterClass.Nomad, GameManager.characterClass);
        Assert.Equal(1, GameManager.characterAvatar);
        Assert.Equal(77, P.gold);
        Assert.Equal(names, P.deck.originalCards.Select(c => c.name));
        Assert.Equal(15, ((GrowingWeapon)P.deck.originalCards[7].action).damage);
        Assert.Equal(new[] { 1, 1, 5 }, new[] { Tracker.GetInstance().Encounters, Tracker.GetInstance().TilesWalked, GameManager.Instance.CurrentGameState.CurrentFloor });
        // Shuffle builds the draw pile from the 8 loaded cards, and the library's Long Bow still
        // costs 2.
        P.deck.Shuffle(null, true);
        Assert.Equal(8, P.deck.cards.Count);
        Assert.Equal(2, Card("Long Bow").energyCost);
    }

    [Fact]
    public void TutorialExitSavesNothing()
    {
        GameManager.isTutorial = true;
        Scenes.NewRun(CharacterClass.Crusader, 0);
        Settings s = Scenes.SettingsOverlay();
        Assert.Equal("Main Menu", TextOf(s.saveExitButton));
        s.SaveExitClicked();
        Assert.Equal("please wait...", s.savingText.GetComponent<Text>().text);
        EngineLoop.RunFor(1f);
        Assert.Equal("NewMenu", SceneManager.activeSceneName);
        // The tutorial exit only marks the tutorial as played and writes no save file.
        Assert.Equal("true", PlayerPrefs.GetString("hasPlayedTutorial", null));
        Assert.False(File.Exists(Path.Combine(dataPath, "savegame.dat")));
    }

    [Fact]
    public void PastRunScoreAndCardList()
    {
        Scenes.NewRun(CharacterClass.Royal, 1);
        GameManager.Instance.CurrentGameState.CurrentFloor = 2;
        for (int i = 0; i < 120; i++) Tracker.GetInstance().IncrementTilesWalked();
        for (int i = 0; i < 5; i++) Tracker.GetInstance().IncrementEncountersDefeated();
        P.gold = 40;
        P.experience = 20;
        PastRun run = new PastRun();
        run.DidLose();
        // 218 is the expected score for floor 2, 120 tiles, 5 encounters, 40 gold and 20 xp. The
        // record stores the floor as 3, the Royal as class 7 and avatar 1.
        Assert.Equal(218, run.score);
        Assert.Equal(new[] { 3, 7, 1 }, new[] { run.floor, run.characterClass, run.avatar });
        Assert.Matches("^[A-Z][a-z]+ [a-z]+ on floor 3$", run.deathText);
        // Cards are listed alphabetically, with a count where a name repeats.
        Assert.Equal(" - Flask\n - Impose Tax\n - Shield x 2\n - Sword x 3\n", run.cards);
    }

    [Fact]
    public void PastRunListsAreOrderedAndTrimmedTo100()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        var old = Enumerable.Range(1, 100).Select(i => new PastRun { score = i }).ToList();
        PlayerPrefs.SetString(PastRun.ByDateKey, PastRun.SerializeToString(old));
        // Only the by-date list is seeded, yet the by-score list already has 100 on top.
        Assert.Equal(100, PastRun.LoadAllByScore()[0].score);
        PlayerPrefs.SetString(PastRun.ByScoreKey, PastRun.SerializeToString(old.OrderByDescending(r => r.score).ToList()));
        P.gold = 1000;
        PastRun run = new PastRun();
        run.DidWin();
        // Saving the new win into two full lists keeps 100 in each. By date it goes first and the
        // oldest, score 100, drops, leaving 99 last. By score it goes first and the lowest, 1,
        // drops, leaving 2 last.
        run.Save();
        var byDate = PastRun.LoadAllByDate();
        var byScore = PastRun.LoadAllByScore();
        Assert.Equal(100, byDate.Count);
        Assert.Equal(100, byScore.Count);
        Assert.True(byDate[0].didWin && byScore[0].didWin);
        Assert.Equal(99, byDate[99].score);
        Assert.Equal(2, byScore[99].score);
    }

    [Theory]
    [InlineData(0, "Win a run to unlock the Viking!")]
    [InlineData(7, "Every class is unlocked!")]
    public void UnlockMessageCountsWins(int wins, string message)
    {
        // One loss followed by the given number of wins.
        var runs = Enumerable.Range(0, wins + 1).Select(i => new PastRun { didWin = i > 0 }).ToList();
        PlayerPrefs.SetString(PastRun.ByDateKey, PastRun.SerializeToString(runs));
        Assert.Equal(message, Achievements.Instance().NextUnlockMessage());
    }
}
