using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a battle: the player's hand, energy and block, the creatures on their six spots, and the
/// turns. Instance is set while a battle scene is loaded.
/// </summary>
public class CardManager : MonoBehaviour
{
    public static CardManager Instance;

    public Text DefenseText;
    public Text BattleLog;
    public GameObject TreasureCanvas;

    public bool BattleMode;
    public int EnergyLeft;
    public List<CreatureCard> creatureCards = new List<CreatureCard>();
    public List<PlayerCard> hand = new List<PlayerCard>();

    public const int HandSize = 5;

    private static readonly Vector3[] creatureSpots = {
        new Vector3(-2, 1, 0), new Vector3(0, 1, 0), new Vector3(2, 1, 0),
        new Vector3(-2, 3, 0), new Vector3(0, 3, 0), new Vector3(2, 3, 0)
    };
    private CreatureCard[] spotOccupants = new CreatureCard[6];

    /// <summary>
    /// Left behind in the hand by CreatureDisarmPlayer and CreatureUnshieldPlayer.
    /// </summary>
    private static readonly PlayerCard paper = new PlayerCard("Paper", 0, "Paper", null, 1)
    {
        untargeted = true,
        consumable = true,
        description = "A useless bit of paper"
    };

    /// <summary>
    /// What the next card played costs at most; -1 when no such cost is pending.
    /// </summary>
    private int nextCardCost = -1;
    /// <summary>
    /// The creature whose turn it is, so a Vampiric attacker can heal from the damage it deals.
    /// </summary>
    private CreatureCard actingCreature;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The deck's first-time shuffle must come before any draw of the fight.
    /// </summary>
    private void Start()
    {
        BattleMode = true;
        Player.GetInstance().defense = 0;
        UpdateDefenseText();
        EnergyLeft = Player.GetInstance().maxEnergy;
        CardTracker.Instance().cardsPlayedThisTurn = 0;
        Player.GetInstance().deck.Shuffle(null, true);
        DrawHand();

        foreach (Encounter encounter in GameManager.Instance.DrawEncounters())
        {
            PlaceCreature(encounter.name, encounter.level);
        }
    }

    public void PlayCard(PlayerCard card, CreatureCard target)
    {
        BattleLog.text = string.Empty;
        card.tempEnergyCost = nextCardCost;
        // Read before the action runs, since X-cost cards cost whatever energy is left.
        int cost = card.energyCost;
        string refusal = null;
        if (cost > EnergyLeft)
        {
            refusal = "You need " + cost + " energy to play " + card.name + ".";
        }
        else if (!card.untargeted && (target == null || target.currentHealth <= 0 || !creatureCards.Contains(target)))
        {
            refusal = card.name + " needs a target.";
        }
        if (refusal != null)
        {
            card.tempEnergyCost = -1;
            Log(refusal);
            return;
        }

        nextCardCost = -1;
        CardTracker.Instance().cardsPlayedThisTurn++;
        DamagePlayer(card.healthCost, false);

        // The card leaves the hand and is exhausted before its action runs, so a reshuffle during
        // the action can't draw it again.
        PlayerCards deck = Player.GetInstance().deck;
        hand.Remove(card);
        if (card.exhaust)
        {
            deck.exhaustCardsUsedThisFight.Add(card);
        }
        if (card.consumable)
        {
            deck.originalCards.Remove(card);
        }

        string message = card.action?.Execute(target) ?? "You played the " + card.name + ".";
        card.tempEnergyCost = -1;
        EnergyLeft -= cost;

        if (card.leavesBehindCard != null)
        {
            deck.originalCards.Add(card.leavesBehindCard.Copy());
        }
        if (!string.IsNullOrEmpty(card.audioClip))
        {
            NoiseMaker.Instance.Play(card.audioClip);
        }
        Log(message);

        RemoveDeadCreatures();
        if (creatureCards.Count == 0)
        {
            Victory();
        }
    }

    public void EndTurn()
    {
        BattleLog.text = string.Empty;
        hand.Clear();
        DrawHand();

        foreach (CreatureCard creature in new List<CreatureCard>(creatureCards))
        {
            if (creature.currentHealth > 0)
            {
                TakeTurn(creature);
            }
            RemoveDeadCreatures();
        }

        if (Player.GetInstance().health <= 0)
        {
            Defeat();
            return;
        }
        if (creatureCards.Count == 0)
        {
            Victory();
            return;
        }

        Player.GetInstance().defense = 0;
        UpdateDefenseText();
        EnergyLeft = Player.GetInstance().maxEnergy;
        CardTracker.Instance().cardsPlayedThisTurn = 0;
    }

    private void TakeTurn(CreatureCard creature)
    {
        actingCreature = creature;

        // Poison and Burning hurt at the start of the creature's turn.
        foreach (Effect e in new List<Effect>(creature.currentEffects))
        {
            if (e.name == "Poison" || e.name == "Burning")
            {
                DealDamageToCreature(creature, e.magnitude);
                Log(creature.name + " takes " + e.magnitude + " " + e.name.ToLower() + " damage.");
                e.magnitude += e.name == "Poison" ? -1 : 1;
                if (e.magnitude <= 0)
                {
                    creature.RemoveEffect(e);
                }
            }
        }

        Effect stun = creature.currentEffects.FirstOrDefault(e => e.name == "Stun");
        if (creature.currentHealth <= 0)
        {
            // It died of its wounds before it could act.
        }
        else if (stun != null)
        {
            stun.magnitude--;
            if (stun.magnitude <= 0)
            {
                creature.RemoveEffect(stun);
            }
            Log(creature.name + " is stunned!");
        }
        else
        {
            CreatureAction action = creature.actions.getNextAction();
            if (action is CreatureAttack)
            {
                ((CreatureAttack)action).setModifiers(creature.currentEffects);
            }
            Log(creature.name + ": " + action.Execute(creature));
            if (action.GetAnimationType() != CreatureAnimationType.None)
            {
                PlayAnimation(action.GetAnimationType().ToString(), creature);
            }
            NoiseMaker.Instance.Play(action.audioClip);
        }

        // Countdowns at the end of the creature's turn.
        foreach (Effect e in new List<Effect>(creature.currentEffects))
        {
            if (e.name == "Ethereal" || e.name == "Weak")
            {
                e.magnitude--;
                if (e.magnitude <= 0)
                {
                    creature.RemoveEffect(e);
                }
            }
            if (e.expiresAfterTurns > 0)
            {
                e.expiresAfterTurns--;
                if (e.expiresAfterTurns == 0)
                {
                    creature.RemoveEffect(e);
                }
            }
        }

        actingCreature = null;
    }

    /// <summary>
    /// Draws from the front of the draw pile up to a full hand. An empty pile is refilled from the
    /// deck less the hand so far; drawing stops when both are empty.
    /// </summary>
    private void DrawHand()
    {
        PlayerCards deck = Player.GetInstance().deck;
        while (hand.Count < HandSize)
        {
            if (deck.cards.Count == 0)
            {
                deck.Shuffle(hand, false);
                if (deck.cards.Count == 0)
                {
                    return;
                }
            }
            hand.Add(deck.cards[0]);
            deck.cards.RemoveAt(0);
        }
    }

    private bool PlaceCreature(string name, int level)
    {
        int spot = Array.IndexOf(spotOccupants, null);
        if (spot < 0)
        {
            return false;
        }
        CreatureCard creature = Creatures.GetInstance().InstantiateByName(name, creatureSpots[spot], level);
        spotOccupants[spot] = creature;
        creatureCards.Add(creature);
        return true;
    }

    /// <summary>
    /// The dead stay in creatureCards until the action that killed them ends, since callers loop
    /// over the list.
    /// </summary>
    private void RemoveDeadCreatures()
    {
        foreach (CreatureCard creature in creatureCards.Where(c => c.currentHealth <= 0).ToList())
        {
            creatureCards.Remove(creature);
            spotOccupants[Array.IndexOf(spotOccupants, creature)] = null;
            Destroy(creature.obj);
            Log("The " + creature.name + " died!");
        }
    }

    private void Victory()
    {
        BattleMode = false;
        Tracker.GetInstance().IncrementEncountersDefeated();
        Player.GetInstance().experience += GameManager.Instance.CalculateExperience();
        Log("Victory!");
        TreasureCanvas.SetActive(true);
        Player.GetInstance().CheckLevelUp();

        if (GameManager.Instance.CurrentGameState.CurrentFloor == WanderingMonsters.Instance.encounters.Keys.Max())
        {
            Player.GetInstance().didWin = true;
            PastRun run = new PastRun();
            run.DidWin();
            run.Save();
        }
    }

    private void Defeat()
    {
        BattleMode = false;
        Log("You were defeated!");
        PastRun run = new PastRun();
        run.DidLose();
        run.Save();
    }

    private void Log(string message)
    {
        BattleLog.text += message + "\n";
    }

    public void DealDamageToCreature(CreatureCard creature, int damage)
    {
        List<Effect> effects = creature.currentEffects;
        if (effects.Any(e => e.name == "Dodge"))
        {
            return;
        }
        if (effects.Any(e => e.name == "Ethereal"))
        {
            damage /= 2;
        }
        foreach (Effect block in effects.Where(e => e.name == "Block").ToList())
        {
            int absorbed = Math.Min(block.magnitude, damage);
            block.magnitude -= absorbed;
            damage -= absorbed;
            if (block.magnitude <= 0)
            {
                creature.RemoveEffect(block);
            }
        }

        creature.currentHealth -= damage;
        if (damage > 0)
        {
            foreach (Effect enrage in effects.Where(e => e.name == "Enrage").ToList())
            {
                creature.AddEffect(EffectsLib.EffectByName("Strength", enrage.magnitude));
            }
        }
        creature.obj.GetComponentInChildren<SimpleHealthBar>().UpdateBar(creature.currentHealth, creature.maxHealth);
    }

    public void UpdateDefenseText()
    {
        DefenseText.text = Player.GetInstance().defense.ToString();
    }

    public void IncreaseDefense(int amount)
    {
        Player.GetInstance().defense += amount;
        UpdateDefenseText();
    }

    public void HealPlayer(int amount)
    {
        Player player = Player.GetInstance();
        player.health = Math.Min(player.health + amount, player.maxHealth);
    }

    /// <summary>
    /// Blockable damage uses up block first. A Vampiric creature heals by the health damage it
    /// deals on its turn.
    /// </summary>
    public void DamagePlayer(int damage, bool blockable)
    {
        Player player = Player.GetInstance();
        if (blockable)
        {
            int blocked = Math.Min(player.defense, damage);
            player.defense -= blocked;
            damage -= blocked;
            UpdateDefenseText();
        }
        player.health -= damage;

        if (actingCreature != null && actingCreature.currentEffects.Any(e => e.name == "Vampiric"))
        {
            HealCreature(actingCreature, damage);
        }
    }

    private void HealCreature(CreatureCard creature, int amount)
    {
        creature.currentHealth = Math.Min(creature.currentHealth + amount, creature.maxHealth);
        creature.obj.GetComponentInChildren<SimpleHealthBar>().UpdateBar(creature.currentHealth, creature.maxHealth);
    }

    public void PlayAnimation(string name, CreatureCard creature)
    {
        GameObject animation = (GameObject)Instantiate(Resources.Load("Animations/" + name), creature.obj.transform.position, Quaternion.identity);
        Destroy(animation, 1f);
    }

    public void GainEnergy(int amount)
    {
        EnergyLeft += amount;
    }

    public void SetNextCardCost(int cost)
    {
        nextCardCost = cost;
    }

    public void EffectAllCreatures(Effect effect)
    {
        foreach (CreatureCard creature in creatureCards)
        {
            creature.AddEffect(effect.copy());
        }
    }

    public void HealAllCreatures(int amount)
    {
        foreach (CreatureCard creature in creatureCards)
        {
            HealCreature(creature, amount);
        }
    }

    public void CreatureDisarmPlayer()
    {
        TurnHandToPaper(true);
    }

    public void CreatureUnshieldPlayer()
    {
        TurnHandToPaper(false);
    }

    /// <summary>
    /// Attack cards are those whose action deals a type of damage.
    /// </summary>
    private void TurnHandToPaper(bool attackCards)
    {
        for (int i = 0; i < hand.Count; i++)
        {
            bool isAttack = hand[i].action != null && hand[i].action.damageType != DamageType.None;
            if (isAttack == attackCards)
            {
                hand[i] = paper.Copy();
            }
        }
    }

    public void ReshuffleDeck()
    {
        hand.Clear();
        Player.GetInstance().deck.Shuffle(null, false);
        DrawHand();
    }

    public void PlayerLoseGold(int amount)
    {
        Player.GetInstance().gold = Math.Max(0, Player.GetInstance().gold - amount);
    }

    /// <summary>
    /// The summoned creature takes the first free spot, at the floor's own level.
    /// </summary>
    public bool SummonCreature(string name)
    {
        return PlaceCreature(name, GameManager.Instance.CurrentGameState.CurrentFloor + 1);
    }

    public List<Vector3> GetAvailableCreatureSpots()
    {
        List<Vector3> spots = new List<Vector3>();
        for (int i = 0; i < creatureSpots.Length; i++)
        {
            if (spotOccupants[i] == null)
            {
                spots.Add(creatureSpots[i]);
            }
        }
        return spots;
    }

    public int TaxMonsters(int amount)
    {
        int total = amount * creatureCards.Count;
        Player.GetInstance().gold += total;
        return total;
    }

    /// <summary>
    /// Returns the replaced card's name, or "nothing" when the hand was empty and the copy was
    /// just added.
    /// </summary>
    public string ReplaceRandomPlayerCard(PlayerCard card)
    {
        if (hand.Count == 0)
        {
            hand.Add(card.Copy());
            return "nothing";
        }
        int index = UnityEngine.Random.Range(0, hand.Count);
        string replaced = hand[index].name;
        hand[index] = card.Copy();
        return replaced;
    }
}
