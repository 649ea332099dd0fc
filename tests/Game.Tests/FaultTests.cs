/*
 * Pins down card results for given classes: shield amount, spend-all-energy damage, Bishop
 * healing, treasure copies, Horcrux growth and a card without an action. Most tests start a battle
 * with Fight, play a card through CardManager.PlayCard and compare health, energy, defense, deck
 * contents or description text.
 */
using Xunit;

public class FaultTests : TestBase
{
    [Fact]
    public void CrusaderShieldGives8()
    {
        CardManager m = Fight(CharacterClass.Crusader);
        PlayerCard shield = Card("Shield");
        Assert.Equal("Increases your block by 8. ", shield.GetDescription());
        m.PlayCard(shield, null);
        Assert.Equal(8, P.defense);
        Assert.Equal("8", m.DefenseText.text);
    }

    [Theory]
    [InlineData(CharacterClass.Viking, "Grapple", 2)]
    [InlineData(CharacterClass.Sorcerer, "Psychic Blast", 4)]
    public void SpendAllEnergyCardsApplyTheBonusOnce(CharacterClass c, string card, int energy)
    {
        // The creature has 100 health and the player is at half health. Both rows expect exactly
        // 20 damage and all energy spent; for Psychic Blast that is 5 per energy times 4.
        CardManager m = Fight(c, 100);
        P.health = P.maxHealth / 2;
        m.EnergyLeft = energy;
        m.PlayCard(Card(card), m.creatureCards[0]);
        Assert.Equal(80, m.creatureCards[0].currentHealth);
        Assert.Equal(0, m.EnergyLeft);
    }

    [Fact]
    public void RadiantLightShowsTheBishopHeal()
    {
        CardManager m = Fight(CharacterClass.Bishop, 100);
        PlayerCard light = Card("Radiant Light");
        // The description states the heal, and playing the card raises health from 10 to 16 while
        // the creature loses 4 of its 100.
        Assert.Equal("Deals 4 magic damage to all enemies and healed 6. ", light.GetDescription());
        P.health = 10;
        m.PlayCard(light, null);
        Assert.Equal(16, P.health);
        Assert.Equal(96, m.creatureCards[0].currentHealth);
    }

    [Fact]
    public void TreasureConfirmAddsACopy()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        TreasureMenu menu = Scenes.TreasureChest(0);
        menu.treasure.cards = new[] { "Horcrux", "Horcrux" };
        menu.ConfirmButtonPressed();
        menu.ConfirmButtonPressed();
        // The starting deck has 7 cards, so the two confirmed treasures land at 7 and 8. Each must
        // be its own object with its own action, apart from the library entry.
        PlayerCard a = P.deck.originalCards[7], b = P.deck.originalCards[8], lib = P.deck.library["Horcrux"];
        Assert.NotSame(lib, a);
        Assert.NotSame(a, b);
        Assert.NotSame(lib.action, a.action);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void BothHorcruxesGrowWhicheverKills(int played)
    {
        CardManager m = Fight(CharacterClass.Crusader, 5);
        P.deck.originalCards.Add(Card("Horcrux"));
        P.deck.originalCards.Add(Card("Horcrux"));
        // The creature has 5 health, so either copy kills it. Both deck copies then grow from 5 to
        // 10 damage while the library card keeps 5.
        m.PlayCard(P.deck.originalCards[7 + played], m.creatureCards[0]);
        Assert.Equal(10, ((GrowingWeapon)P.deck.originalCards[7].action).damage);
        Assert.Equal(10, ((GrowingWeapon)P.deck.originalCards[8].action).damage);
        Assert.Equal(5, ((GrowingWeapon)P.deck.library["Horcrux"].action).damage);
    }

    [Fact]
    public void WoundHasADescription()
    {
        Scenes.NewRun(CharacterClass.Crusader, 0);
        PlayerCard wound = P.deck.library["Spooky Sword"].leavesBehindCard;
        Assert.Equal("A wound that will not close. Consumable. Costs 5 health. ", wound.GetDescription());
    }

    [Fact]
    public void ActionlessCardOnlyCosts()
    {
        CardManager m = Fight(CharacterClass.Crusader);
        PlayerCard wound = P.deck.library["Spooky Sword"].leavesBehindCard.Copy();
        P.deck.originalCards.Add(wound);
        m.hand.Add(wound);
        m.PlayCard(wound, null);
        // The card only logs and pays its cost: energy stays 4 and the creature is untouched. As a
        // consumable it leaves the hand, and the deck falls back to 7.
        Assert.Equal("You played the Wound.\n", m.BattleLog.text);
        Assert.Equal(20, P.health);
        Assert.Equal(4, m.EnergyLeft);
        Assert.Equal(20, m.creatureCards[0].currentHealth);
        Assert.DoesNotContain(wound, m.hand);
        Assert.Equal(7, P.deck.originalCards.Count);
    }
}
