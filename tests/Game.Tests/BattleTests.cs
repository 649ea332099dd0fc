/*
 * Drives CardManager battles through PlayCard, EndTurn and SummonCreature, then checks the state
 * left behind. The tests cover refused plays, health costs, exhausted and consumed cards, one-play
 * cost changes, the order of creature actions, summoning onto free board spots, encounter levels
 * and counts from spawn info, and the run saved after a win or a defeat. Most tests start from
 * Fight or Arena, a single tamed Rat on floor 4. The board and end-of-run tests use
 * Scenes.Battle(10) directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : TestBase
{
    /// <summary>
    /// The target code picks the case: 0 aims at the live Rat with too little energy, 1 aims at
    /// nothing, and 2 aims at a Rat already at 0 health. Each case must log the refusal, keep the
    /// card in hand, leave energy, health and the turn's play count unchanged, and keep
    /// tempEnergyCost at -1.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "You need 2 energy to play Sword.\n")]
    [InlineData(4, 1, "Sword needs a target.\n")]
    [InlineData(4, 2, "Sword needs a target.\n")]
    public void RefusedCardChangesNothing(int energy, int target, string log)
    {
        CardManager m = Fight(CharacterClass.Crusader);
        CreatureCard c = m.creatureCards[0];
        if (target == 2) c.currentHealth = 0;
        int health = c.currentHealth;
        PlayerCard sword = Card("Sword");
        m.hand.Add(sword);
        m.EnergyLeft = energy;
        m.PlayCard(sword, target == 1 ? null : c);
        Assert.Equal(log, m.BattleLog.text);
        Assert.Contains(sword, m.hand);
        Assert.Equal(new[] { energy, health, 0, -1 }, new[] { m.EnergyLeft, c.currentHealth, CardTracker.Instance().cardsPlayedThisTurn, sword.tempEnergyCost });
    }

    [Fact]
    public void HealthCostIsPaidFirstAndUnblocked()
    {
        CardManager m = Fight(CharacterClass.Crusader, 40);
        m.IncreaseDefense(10);
        m.PlayCard(Card("Headbutt"), m.creatureCards[0]);
        // The Crusader starts with 25 health and 4 energy (see ClassStatsAndStartingDeck). So the
        // expected values mean Headbutt took 5 health straight past the 10 defense, dealt 20 to
        // the 40-health Rat and cost 3 energy.
        Assert.Equal(new[] { 20, 10, 20, 1 }, new[] { P.health, P.defense, m.creatureCards[0].currentHealth, m.EnergyLeft });
    }

    [Fact]
    public void ExhaustConsumableAndLeftBehindCards()
    {
        CardManager m = Fight(CharacterClass.Crusader, 40);
        PlayerCards d = P.deck;
        PlayerCard flask = Card("Flask"), potion = Card("Health Potion"), spooky = Card("Spooky Sword");
        // Adding the potion to the run's deck lets the test see that playing it removes it from
        // there, while the Flask only lands in this fight's exhaust list.
        d.originalCards.Add(potion);
        m.hand = new List<PlayerCard> { flask, potion, spooky };
        foreach (PlayerCard card in new[] { flask, potion, spooky })
        {
            m.EnergyLeft = 4;
            m.PlayCard(card, m.creatureCards[0]);
        }
        Assert.Empty(m.hand);
        Assert.Same(flask, d.exhaustCardsUsedThisFight.Single());
        Assert.DoesNotContain(d.originalCards, x => x.name == "Health Potion");
        // Spooky Sword leaves a Wound at the end of the run's deck. That Wound is a different
        // object from the card's own leavesBehindCard, and the three plays together take 18 from
        // the Rat's 40.
        Assert.Equal("Wound", d.originalCards.Last().name);
        Assert.NotSame(spooky.leavesBehindCard, d.originalCards.Last());
        Assert.Equal(22, m.creatureCards[0].currentHealth);
    }

    [Fact]
    public void NextCardCostWaitsForAPlayAndCardsPlayedCountsItself()
    {
        CardManager m = Fight(CharacterClass.Crusader, 40);
        m.PlayCard(Card("Uncanny Skill"), null);
        PlayerCard fireball = Card("Fireball");
        // A Sword with no target is refused, as in RefusedCardChangesNothing. The free play from
        // Uncanny Skill must therefore carry over to the Fireball, which leaves energy at 4 and
        // its tempEnergyCost back at -1.
        m.PlayCard(Card("Sword"), null);
        m.PlayCard(fireball, null);
        Assert.Equal(4, m.EnergyLeft);
        Assert.Equal(-1, fireball.tempEnergyCost);
        // Without the effect a Fireball costs 3, so energy goes from 4 to 1. The two Fireballs
        // together leave the Rat at 20 of 40.
        m.PlayCard(Card("Fireball"), null);
        Assert.Equal(1, m.EnergyLeft);
        Assert.Equal(20, m.creatureCards[0].currentHealth);
        m.EnergyLeft = 2;
        m.PlayCard(Card("Helm of Wit"), null);
        // Four plays are counted: Uncanny Skill, both Fireballs and Helm of Wit itself. The
        // refused Sword is not counted.
        Assert.Equal(4, CardTracker.Instance().cardsPlayedThisTurn);
        Assert.Equal(12, P.defense);
    }

    [Fact]
    public void NonRandomManagerKeepsOrderPerCreature()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CreatureBlueprint crow = Creatures.GetInstance().GetByName("Crow");
        // Each Crow made from the blueprint gets its own action manager: a runs Caw, Focus, Caw
        // while b still starts at Caw.
        CreatureActionManager a = crow.Create(1).actions, b = crow.Create(1).actions;
        Assert.Equal(new[] { "Caw", "Focus", "Caw" }, Enumerable.Range(0, 3).Select(i => a.getNextAction().name));
        Assert.Equal("Caw", b.getNextAction().name);
    }

    [Fact]
    public void DefaultManagerUsesEachActionOncePerCycle()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CreatureActionManager a = Creatures.GetInstance().GetByName("Thief").Create(1).actions;
        for (int cycle = 0; cycle < 5; cycle++)
        {
            // Sorting each pair ignores order within a cycle. Over five cycles, every pair must
            // hold Punch and Shiv once each.
            Assert.Equal(new[] { "Punch", "Shiv" }, new[] { a.getNextAction().name, a.getNextAction().name }.OrderBy(n => n));
        }
    }

    [Fact]
    public void SummonOnceWaitsForAFreeSpot()
    {
        CardManager m = Fight(CharacterClass.Crusader, 1);
        m.SummonCreature("Devil");
        CreatureCard devil = m.creatureCards[1];
        // Summoning until refused fills the board, so the Devil's summoning action is passed over
        // for Demon Slap.
        while (m.SummonCreature("Rat")) { }
        Assert.Equal("Demon Slap", devil.actions.getNextAction().name);
        // The Sword kills the 1-health Rat, freeing exactly one spot. The summon then comes next
        // and only once, since Demon Slap follows it.
        m.PlayCard(Card("Sword"), m.creatureCards[0]);
        Assert.Single(m.GetAvailableCreatureSpots());
        Assert.Equal("Misery loves company", devil.actions.getNextAction().name);
        Assert.Equal("Demon Slap", devil.actions.getNextAction().name);
    }

    [Theory]
    [InlineData(2, 3, 6)]
    [InlineData(0, -1, 1)]
    public void EncounterLevelsFollowTheFloor(int floor, int modifier, int level)
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        GameManager.Instance.CurrentGameState.CurrentFloor = floor;
        // The expected levels fit floor + 1 + modifier with a floor of 1. For example, 2 + 1 + 3 =
        // 6, and 0 + 1 - 1 = 0 is raised to 1. The chained Crow's 5 gives floor + 6.
        List<Encounter> spawned = WanderingMonsters.Instance.SpawnMonstersFromInfo(new MonsterSpawnInfo("Rat", 2, 2, modifier, new MonsterSpawnInfo("Crow", 1, 1, 5)));
        Assert.Equal(new[] { "Rat", "Rat", "Crow" }, spawned.Select(e => e.name));
        Assert.Equal(new[] { level, level, floor + 6 }, spawned.Select(e => e.level));
    }

    [Fact]
    public void SpawnCountIncludesMax()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        // Int Random.Range excludes its max, so seeing 5 among 40 seeded spawns shows the count
        // range of 4 to 5 includes 5. InitState(1) makes the draws repeat on every run.
        Random.InitState(1);
        var counts = Enumerable.Range(0, 40).Select(i => WanderingMonsters.Instance.SpawnMonstersFromInfo(new MonsterSpawnInfo("Rat", 4, 5)).Count);
        Assert.Equal(new[] { 4, 5 }, counts.Distinct().OrderBy(n => n));
    }

    [Fact]
    public void FullBoardRefusesSummonsUntilASpotFrees()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(10);
        Assert.True(m.SummonCreature("Rat") && m.SummonCreature("Rat"));
        Assert.False(m.SummonCreature("Rat"));
        Assert.Empty(m.GetAvailableCreatureSpots());
        // With no spot left, the creature action SummonMinion reports the failure in its text
        // instead of summoning.
        Assert.Equal("It tried to summon a Rat, but couldn't!", new SummonMinion("Summon", "Rat").Execute(m.creatureCards[0]));
        CreatureCard dying = Tame(m.creatureCards[1], 1, 0);
        m.PlayCard(Card("Dagger"), dying);
        // The only free spot is exactly where the killed creature stood, and the next summon fills
        // it.
        Assert.Equal(new[] { dying.obj.transform.position }, m.GetAvailableCreatureSpots());
        Assert.True(m.SummonCreature("Rat"));
        Assert.Equal(dying.obj.transform.position, m.creatureCards[5].obj.transform.position);
    }

    [Fact]
    public void WinningTheLastFloorRecordsTheRun()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        CardManager m = Scenes.Battle(10);
        m.creatureCards.ForEach(c => Tame(c, 1, 0));
        // Fireball hits every enemy, so with each at 1 health this one play ends the floor-10
        // battle.
        m.PlayCard(Card("Fireball"), null);
        Assert.False(m.BattleMode);
        Assert.True(P.didWin);
        // Single also checks that exactly one run was saved during this test.
        PastRun run = PastRun.LoadAllByDate().Single();
        Assert.True(run.didWin);
        Assert.Equal("Survived the dungeon", run.deathText);
        Assert.Equal(new[] { 10, 1, 112, 5, 16 }, new[] { run.floor, run.encounters, run.gold, run.level, run.xp });
        Assert.Equal(302, run.score);
    }

    [Fact]
    public void DefeatRecordsTheRun()
    {
        CardManager m = Fight(CharacterClass.Crusader);
        P.health = 5;
        m.PlayCard(Card("Block Potion"), null);
        Assert.True(m.BattleMode);
        m.EndTurn();
        Assert.False(m.BattleMode);
        Assert.EndsWith("You were defeated!\n", m.BattleLog.text);
        // After a defeat no treasure is shown, and the saved run counts no encounters won and
        // gives a death text ending with the floor.
        Assert.False(m.TreasureCanvas.activeSelf);
        PastRun run = PastRun.LoadAllByDate().Single();
        Assert.False(run.didWin);
        Assert.EndsWith(" on floor 4", run.deathText);
        Assert.Equal(0, run.encounters);
    }
}
