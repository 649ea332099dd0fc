/*
 * Checks how creature effects change damage, turn outcomes and their own magnitudes. Each test
 * starts a battle with Fight, adds an effect by name from EffectsLib and drives CardManager by
 * dealing damage or ending the turn. It then reads creature health, player health and the
 * remaining magnitude through Left.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class EffectRulesTests : TestBase
{
    /// <summary>
    /// Returns the magnitude of the first effect with this name, or -1 when none is left, so -1 in
    /// a data row means the effect was removed.
    /// </summary>
    static int Left(CreatureCard c, string name)
    {
        Effect e = c.currentEffects.FirstOrDefault(x => x.name == name);
        return e == null ? -1 : e.magnitude;
    }

    /// <summary>
    /// The creature starts at 20. Block 5 against 8 loses 3 and is used up. Block 10 against 4
    /// takes nothing and keeps 6. Dodge absorbs all 8 and stays at 1. Ethereal turns 9 damage into
    /// a loss of 4.
    /// </summary>
    [Theory]
    [InlineData("Block", 5, 8, 3, -1)]
    [InlineData("Block", 10, 4, 0, 6)]
    [InlineData("Dodge", 1, 8, 0, 1)]
    [InlineData("Ethereal", 2, 9, 4, 2)]
    public void DamageToCreature(string effect, int magnitude, int damage, int loss, int left)
    {
        CardManager m = Fight(CharacterClass.Crusader);
        CreatureCard c = m.creatureCards[0];
        c.AddEffect(EffectsLib.EffectByName(effect, magnitude));
        m.DealDamageToCreature(c, damage);
        Assert.Equal(20 - loss, c.currentHealth);
        Assert.Equal(left, Left(c, effect));
        Assert.Equal(c.currentHealth, c.obj.GetComponentInChildren<SimpleHealthBar>().currentValue);
    }

    /// <summary>
    /// The player starts at 25, and with these Fight arguments a plain attack costs 4, as the
    /// Ethereal row shows. Strength 2 makes it 6, Weak makes it 3 and Stun prevents it. Poison and
    /// Burning hurt the creature by their magnitude; Poison then drops by one and Burning rises by
    /// one.
    /// </summary>
    [Theory]
    [InlineData("Strength", 2, 6, 0, 2)]
    [InlineData("Weak", 2, 3, 0, 1)]
    [InlineData("Ethereal", 1, 4, 0, -1)]
    [InlineData("Poison", 3, 4, 3, 2)]
    [InlineData("Poison", 1, 4, 1, -1)]
    [InlineData("Burning", 2, 4, 2, 3)]
    [InlineData("Stun", 2, 0, 0, 1)]
    [InlineData("Stun", 1, 0, 0, -1)]
    public void CreatureTurn(string effect, int magnitude, int playerLoss, int creatureLoss, int left)
    {
        CardManager m = Fight(CharacterClass.Crusader, 20, 4);
        CreatureCard c = m.creatureCards[0];
        c.AddEffect(EffectsLib.EffectByName(effect, magnitude));
        m.EndTurn();
        Assert.Equal(25 - playerLoss, P.health);
        Assert.Equal(20 - creatureLoss, c.currentHealth);
        Assert.Equal(left, Left(c, effect));
    }

    [Fact]
    public void EnrageGainsStrengthWhenHurt()
    {
        CardManager m = Fight(CharacterClass.Crusader, 20, 4);
        CreatureCard c = m.creatureCards[0];
        // The first hit of 3 gets through and adds Strength 2. The second is fully blocked by
        // Block 5, so no second Strength is added, and the next attack costs the player 6, from 25
        // to 19.
        c.AddEffect(EffectsLib.EffectByName("Enrage", 2));
        m.DealDamageToCreature(c, 3);
        c.AddEffect(EffectsLib.EffectByName("Block", 5));
        m.DealDamageToCreature(c, 3);
        Assert.Single(c.currentEffects, e => e.name == "Strength" && e.magnitude == 2);
        m.EndTurn();
        Assert.Equal(19, P.health);
    }

    [Fact]
    public void VampiricHealsByHealthDamage()
    {
        CardManager m = Fight(CharacterClass.Crusader, 20, 5);
        CreatureCard c = m.creatureCards[0];
        c.currentHealth = 10;
        c.AddEffect(EffectsLib.EffectByName("Vampiric", 1));
        // The attack of 5 minus 2 defense deals 3, and the creature heals exactly those 3, from 10
        // to 13.
        m.IncreaseDefense(2);
        m.EndTurn();
        Assert.Equal(22, P.health);
        Assert.Equal(13, c.currentHealth);
    }

    [Fact]
    public void DodgeGuardsOnePlayerTurn()
    {
        CardManager m = Fight(CharacterClass.Crusader);
        CreatureCard c = m.creatureCards[0];
        // The scripted first action dodges, so the next player-turn hit is absorbed. The second
        // action is a zero attack, and by then Dodge has expired, so 8 lands.
        c.actions = new NonRandomActionManager(new List<CreatureAction> { new CreatureDodge("Freeze", ""), new CreatureAttack("Hit", CreatureAnimationType.None, 0, 0, "") });
        m.EndTurn();
        m.DealDamageToCreature(c, 8);
        Assert.Equal(20, c.currentHealth);
        m.EndTurn();
        Assert.Equal(-1, Left(c, "Dodge"));
        m.DealDamageToCreature(c, 8);
        Assert.Equal(12, c.currentHealth);
    }

    [Theory]
    [InlineData(CharacterClass.Royal, 15)]
    [InlineData(CharacterClass.Crusader, 10)]
    public void PlayerPoisonHasTheRoyalBonus(CharacterClass cls, int poison)
    {
        CardManager m = Fight(cls);
        // Poison Cup applies 10 poison, or 15 for the Royal.
        m.PlayCard(Card("Poison Cup"), m.creatureCards[0]);
        Assert.Equal(poison, Left(m.creatureCards[0], "Poison"));
    }
}
