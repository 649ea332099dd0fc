/*
 * Checks the rules that come from a character class and from card costs and text. These are
 * starting stats and decks, temporary and energy-dependent costs, the Nomad's bow discount, class
 * bonuses in descriptions and in plays, and how the deck is shuffled and drawn. Each test starts a
 * fresh run with Scenes.NewRun. Tests that play cards also open the single-Rat arena from
 * TestBase.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CardRulesTests : TestBase
{
    /// <summary>
    /// Each row gives the class, its health (both current and max), health per level, max energy,
    /// starting gold and its own seventh starting card.
    /// </summary>
    [Theory]
    [InlineData(CharacterClass.Crusader, 25, 3, 4, 0, "Polish Armor")]
    [InlineData(CharacterClass.Viking, 30, 4, 4, 0, "Fury Strike")]
    [InlineData(CharacterClass.Sorcerer, 20, 3, 4, 0, "Magic Missile")]
    [InlineData(CharacterClass.Bishop, 25, 2, 4, 0, "Radiant Light")]
    [InlineData(CharacterClass.Soothsayer, 25, 3, 5, 0, "Prophesy")]
    [InlineData(CharacterClass.Hoodlum, 25, 2, 4, 0, "Uncanny Skill")]
    [InlineData(CharacterClass.Nomad, 25, 3, 4, 20, "Wander")]
    [InlineData(CharacterClass.Royal, 20, 3, 4, 20, "Impose Tax")]
    public void ClassStatsAndStartingDeck(CharacterClass c, int health, int perLevel, int energy, int gold, string classCard)
    {
        Scenes.NewRun(c, 0);
        Assert.Equal(new[] { health, health, perLevel, energy, gold }, new[] { P.health, P.maxHealth, P.HealthPerLevel, P.maxEnergy, P.gold });
        Assert.Equal(c, P.characterClass);
        Assert.Equal(new[] { "Sword", "Sword", "Sword", "Shield", "Shield", "Flask", classCard }, P.deck.originalCards.Select(x => x.name));
        // Starting cards must be separate objects from the library entries they are named after.
        Assert.All(P.deck.originalCards, x => Assert.NotSame(P.deck.library[x.name], x));
    }

    [Fact]
    public void TemporaryAndXCosts()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        PlayerCard sword = Card("Sword");
        sword.tempEnergyCost = 0;
        Assert.Equal(0, sword.energyCost);
        // Sword's usual cost is 2, so a temporary cost of 5 still yields 2. The expected values
        // show that a temporary cost can lower the cost but not raise it.
        sword.tempEnergyCost = 5;
        Assert.Equal(2, sword.energyCost);
        PlayerCard grapple = Card("Grapple");
        // Grapple reads 4 out of battle, the Crusader's max energy. Once the battle has 3 energy
        // left it reads 3, and playing it spends all 3 and takes 21 from the Rat's 40.
        Assert.Equal(4, grapple.energyCost);

        CardManager m = Arena(40);
        m.EnergyLeft = 3;
        Assert.Equal(3, grapple.energyCost);
        m.PlayCard(grapple, m.creatureCards[0]);
        Assert.Equal(19, m.creatureCards[0].currentHealth);
        Assert.Equal(0, m.EnergyLeft);
    }

    [Theory]
    [InlineData(CharacterClass.Nomad, "Long Bow", 2)]
    [InlineData(CharacterClass.Crusader, "Long Bow", 3)]
    [InlineData(CharacterClass.Nomad, "Sword", 2)]
    public void NomadsPayOneLessForBows(CharacterClass c, string card, int cost)
    {
        Scenes.NewRun(c, 0);
        // Long Bow costs 2 for a Nomad against 3 for a Crusader, while a Nomad's Sword keeps its
        // usual 2.
        Assert.Equal(cost, Card(card).energyCost);
    }

    [Theory]
    [InlineData(CharacterClass.Viking, "Sword", "Deals 8-14 (current: 11) physical damage. ")]
    [InlineData(CharacterClass.Sorcerer, "Fireball", "Deals 18 magic damage to all enemies. ")]
    [InlineData(CharacterClass.Bishop, "Flask", "Heals 6 health points. Exhaust. ")]
    [InlineData(CharacterClass.Royal, "Contagion", "Applies 4 Poison and 1 Weak to all enemies. Exhaust. ")]
    [InlineData(CharacterClass.Soothsayer, "Dictionary", "Deals 1 point of damage for each card in your deck (7). ")]
    public void DescriptionsShowClassBonuses(CharacterClass c, string card, string description)
    {
        Scenes.NewRun(c, 0);
        // Health is halved before the description is read. The Viking's Sword text shows a current
        // value inside its range, and the Soothsayer's 7 is the size of the seven-card starting
        // deck.
        P.health = P.maxHealth / 2;
        Assert.Equal(description, Card(card).GetDescription());
    }

    [Theory]
    [InlineData(CharacterClass.Viking, "Sword", 11, 15)]
    [InlineData(CharacterClass.Sorcerer, "Fireball", 18, 10)]
    [InlineData(CharacterClass.Bishop, "Flask", 0, 18)]
    public void PlaysApplyClassBonuses(CharacterClass c, string card, int damage, int health)
    {
        CardManager m = Fight(c, 40);
        // Integer halving makes the Bishop's 25 into 12, and Flask's 6 healing gives 18. The
        // Viking's 30 and the Sorcerer's 20 halve to the expected 15 and 10 with no healing.
        P.health = P.maxHealth / 2;
        m.PlayCard(Card(card), m.creatureCards[0]);
        Assert.Equal(40 - damage, m.creatureCards[0].currentHealth);
        Assert.Equal(health, P.health);
    }

    [Fact]
    public void ShuffleLeavesOutExhaustedAndExcluded()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        PlayerCards d = P.deck;
        d.Shuffle(null, true);
        Assert.Equal(d.originalCards.Select(x => x.name).OrderBy(n => n), d.cards.Select(x => x.name).OrderBy(n => n));
        // The starting deck is three Swords, two Shields, Flask and the class card, so index 5 is
        // the Flask.
        d.exhaustCardsUsedThisFight.Add(d.originalCards[5]);
        d.Shuffle(new List<PlayerCard> { Card("Sword") }, false);
        // The exhausted Flask is left out. The excluded Sword, a different object from any in the
        // deck, still removes exactly one Sword, leaving these five.
        Assert.Equal(new[] { "Polish Armor", "Shield", "Shield", "Sword", "Sword" }, d.cards.Select(x => x.name).OrderBy(n => n));
        d.Shuffle(null, true);
        // With true as the second argument all seven come back, the exhausted Flask included.
        Assert.Equal(7, d.cards.Count);
    }

    [Fact]
    public void DrawRefillsWithoutTheHandAndStopsWhenEmpty()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        PlayerCards d = P.deck;
        P.ResetHand(new[] { "Sword", "Shield", "Flask", "Dagger" });
        CardManager m = Arena();
        m.hand.Clear();
        d.cards = new List<PlayerCard> { d.originalCards[0] };
        d.exhaustCardsUsedThisFight.Add(d.originalCards[2]);
        m.EndTurn();
        // The one-card pile gives the Sword first.
        Assert.Equal("Sword", m.hand[0].name);
        Assert.Equal(new[] { "Dagger", "Shield", "Sword" }, m.hand.Select(x => x.name).OrderBy(n => n));
        // The refill yields only Dagger and Shield, so neither the exhausted originalCards[2] nor
        // the Sword already in hand is drawn again. Drawing stops once the pile is empty.
        Assert.Empty(d.cards);
    }
}
