/*
 * Builds a library of named card prototypes and derives decks from it by copying. The constructor
 * fills library, and treasureCards for discoverable cards, through LoadLibrary. ResetHand or
 * AddClassSpecificCards then set originalCards to fresh copies of library entries. Shuffle
 * produces the draw order in cards from originalCards, minus exhaust cards used this fight and any
 * excluded cards. Delegates that read Player.GetInstance() run only when a card is played, not
 * while the library is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;


[Serializable]
public class PlayerCards
{
	public List<PlayerCard> cards;
	public List<PlayerCard> originalCards;
	public List<PlayerCard> exhaustCardsUsedThisFight;
	public List<PlayerCard> treasureCards;
	public Dictionary<string, PlayerCard> library;
	/// <summary>
	/// One generator drives both deck shuffling and the random unlock pick.
	/// </summary>
	public System.Random rng;
	private CharacterClass characterClass;

	public PlayerCards()
	{
		rng = new System.Random();
		cards = new List<PlayerCard>();
		treasureCards = new List<PlayerCard>();
		library = new Dictionary<string, PlayerCard>();
		originalCards = new List<PlayerCard>();
		// This must run after library and treasureCards are created, because AddToLibrary writes
		// to both.
		LoadLibrary();
	}

	public void ResetHand(string[] hand)
	{
		originalCards = new List<PlayerCard>();

		foreach (var card in hand)
		{
			// A name missing from library throws KeyNotFoundException. Each entry is a fresh Copy,
			// so deck cards are separate objects from the library prototypes, although most
			// actions are still shared.
			originalCards.Add(library[card].Copy());
		}
	}

	public void AddClassSpecificCards(CharacterClass characterClass)
	{
		// This replaces the deck rather than extending it. The base is 3 Sword, 2 Shield and 1
		// Flask, plus one card for each class listed below; any other class gets only those six.
		originalCards = new List<PlayerCard>(); 
		originalCards.Add(library["Sword"].Copy());
		originalCards.Add(library["Sword"].Copy());
		originalCards.Add(library["Sword"].Copy());
		originalCards.Add(library["Shield"].Copy());
		originalCards.Add(library["Shield"].Copy());
		originalCards.Add(library["Flask"].Copy());

		switch (characterClass)
		{
			case CharacterClass.Crusader:
				originalCards.Add(library["Polish Armor"].Copy());
				break;
			case CharacterClass.Viking:
				originalCards.Add(library["Fury Strike"].Copy());
				break;
			case CharacterClass.Sorcerer:
				originalCards.Add(library["Magic Missile"].Copy());
				break;
			case CharacterClass.Bishop:
				originalCards.Add(library["Radiant Light"].Copy());
				break;
			case CharacterClass.Soothsayer:
				originalCards.Add(library["Prophesy"].Copy());
				break;
			case CharacterClass.Hoodlum:
				originalCards.Add(library["Uncanny Skill"].Copy());
				break;
			case CharacterClass.Nomad:
				originalCards.Add(library["Wander"].Copy());
				break;
			case CharacterClass.Royal:
				originalCards.Add(library["Impose Tax"].Copy());
				break;
		}
	}

	/// <summary>
	/// Counts cards flagged neither consumable nor exhaust. For example, a starting Crusader deck
	/// (3 Sword, 2 Shield, exhaust Flask, exhaust Polish Armor) gives 5.
	/// </summary>
	public int CountNonConsumableCards()
	{
		var count = 0;

		foreach (var card in originalCards)
		{
			if (card.consumable || card.exhaust)
				continue;

			count++;
		}

		return count;
	}

	public void Shuffle(List<PlayerCard> excludeCards, bool firstTime)
	{
		var copy = new List<PlayerCard>(originalCards);

		// Calls with firstTime false rely on an earlier firstTime call having created this list.
		if (firstTime)
		{
			exhaustCardsUsedThisFight = new List<PlayerCard>();
		}

		foreach (var used in exhaustCardsUsedThisFight)
		{
			// Remove matches by name through PlayerCard.Equals, so each used entry removes one
			// card of that name, not necessarily the same object.
			copy.Remove(used);
		}

		if (excludeCards != null && excludeCards.Count > 0)
		{
			foreach (var card in excludeCards)
			{
				// Each excluded entry likewise removes one card with the same name.
				copy.Remove(card);
			}
		}

		// OrderBy computes one random key per element and sorts by it, which yields a shuffled
		// order.
		cards = copy.OrderBy(a => rng.Next()).ToList();
	}

	public string GetRandomUnlockableCard()
	{
		// Picks uniformly among discoverable cards and throws if treasureCards is empty.
		return treasureCards[rng.Next(treasureCards.Count)].name;
	}

	private void LoadLibrary()
	{
		// The constructor arguments are name, shop cost, prefab, buyable tile name, base energy
		// cost and action. The initializer flags override the constructor's defaults.
		var flask = new PlayerCard("Flask", 0, "Flask", null, 2, new PlayerHeal(4))
		{
			untargeted = true,
			exhaust = true,
			audioClip = "Potion"
		};
		// Passing false keeps starter cards out of treasureCards, so they are never offered as
		// random unlocks.
		AddToLibrary(flask, false);

		var shield = new PlayerCard("Shield", 0, "Shield", null, 2, new PlayerDefend(6))
		{
			untargeted = true,
			audioClip = "Shield"
		};
		AddToLibrary(shield, false);

		var sword = new PlayerCard("Sword", 0, "LongSword", null, 2, new PlayerAttack(8, DamageType.physical))
		{
			audioClip = "Sword"
		};
		AddToLibrary(sword, false);

		var polish = new PlayerCard("Polish Armor", 0, "PolishArmor", string.Empty, 0, new PlayerDefend(8))
		{
			untargeted = true,
			audioClip = "Shield",
			exhaust = true
		};
		AddToLibrary(polish, false);

		var berserker = new PlayerCard("Fury Strike", 0, "BerserkerStrike", string.Empty, 0, new AOEAttack(5, DamageType.physical))
		{
			healthCost = 3,
			untargeted = true,
			audioClip = "Axe"
		};
		AddToLibrary(berserker, false);

		var magicMissile = new PlayerCard("Magic Missile", 0, "MagicMissile", string.Empty, 2, new PlayerAttack(8, DamageType.magic))
		{
			audioClip = "Fireball"
		};
		AddToLibrary(magicMissile, false);

		var lightPray = new PlayerCard("Radiant Light", 0, "RadiantLight", string.Empty, 2, new AOEAttackAndPlayerHeal(4, DamageType.magic, 4))
		{
			untargeted = true,
			audioClip = "Fireball"
		};
		AddToLibrary(lightPray, false);

		var prophesy = new PlayerCard("Prophesy", 0, "Prophesy", string.Empty, 1, new ApplySingleTargetEffect(EffectsLib.EffectByName("Stun", 1)))
		{
			audioClip = "Grunt"
		};
		AddToLibrary(prophesy, false);

		var stealth = new PlayerCard("Uncanny Skill", 0, "SleightOfHand", string.Empty, 0, new NextCardCostsAction(0))
		{
			untargeted = true,
			exhaust = true
		};
		AddToLibrary(stealth, false);

		var wander = new PlayerCard("Wander", 0, "Wander", string.Empty, 0, new GainEnergyAction())
		{
			untargeted = true,
			exhaust = true,
			audioClip = "Perk Up"
		};
		AddToLibrary(wander, false);

		var impose = new PlayerCard("Impose Tax", 0, "ImposeTax", string.Empty, 1, new TaxMonstersAction(10))
		{
			untargeted = true,
			audioClip = "Small Coins",
			exhaust = true
		};
		AddToLibrary(impose, false);

		var twigBarrage = new PlayerCard("Twig Barrage", 60, "TwigBarrage", "_TwigBarrage", 2, new NumCardAttack(3, DamageType.physical))
		{
			audioClip = "Wood"
		};
		// Passing true makes the card available both by name and to GetRandomUnlockableCard.
		AddToLibrary(twigBarrage, true);

		var fireball = new PlayerCard("Fireball", 35, "Fireball", "_Fireball", 3, new AOEAttack(10, DamageType.magic))
		{
			untargeted = true,
			audioClip = "Fireball"
		};
		AddToLibrary(fireball, true);

		var aoeAttack = new PlayerCard("Red Gem", 25, "RedGem", "_RedGem", 1, new AOEAttack(3, DamageType.magic))
		{
			untargeted = true,
			audioClip = "Fireball"
		};
		AddToLibrary(aoeAttack, true);

		var healthPotion = new PlayerCard("Health Potion", 15, "HealthPotion", "_HealthPotion", 2, new PlayerHeal(20))
		{
			untargeted = true,
			consumable = true,
			audioClip = "Potion"
		};
		AddToLibrary(healthPotion, true);

		var flask2 = new PlayerCard("Canteen", 25, "Flask2", "_Canteen", 3, new PlayerHeal(8) )
		{
			untargeted = true,
			exhaust = true,
			audioClip = "Potion"
		};
		AddToLibrary(flask2, true);

		var defend = new PlayerCard("Buckler", 25, "Buckler", "_Buckler", 1, new PlayerDefend(3) )
		{
			untargeted = true,
			audioClip = "Shield"
		};
		AddToLibrary(defend, true);

		var towerShield = new PlayerCard("Tower Shield", 20, "SquareShield", "_TowerShield", 3, new PlayerDefend(12) )
		{
			untargeted = true,
			audioClip = "Shield"
		};
		AddToLibrary(towerShield, true);

		var blockPotion = new PlayerCard("Block Potion", 25, "BlockPotion", "_BlockPotion", 2, new PlayerDefend(25))
		{
			healthCost = 5,
			untargeted = true,
			consumable = true,
			audioClip = "Potion"
		};
		AddToLibrary(blockPotion, true);

		var dagger = new PlayerCard("Dagger", 20, "Dagger", "_Dagger", 1, new PlayerAttack(4, DamageType.physical))
		{
			audioClip = "Sword"
			
		};
		AddToLibrary(dagger, true);

		var bow = new PlayerCard("Long Bow", 15, "LongBow", "_Longbow", 3, new PlayerAttack(15, DamageType.physical))
		{
			audioClip = "Bow",
			isBow = true
		};
		AddToLibrary(bow, true);

		// Wound is never added to the library. It exists only as Spooky Sword's leftover card and
		// is shared by reference across every copy.
		var wound = new PlayerCard("Wound", 0, "BlackHole", null, 0, null)
		{
			description = "A wound that will not close",
			audioClip = "Prick",
			healthCost = 5,
			untargeted = true,
			consumable = true
		};

		var spookySword = new PlayerCard("Spooky Sword", 30, "GhostlyGreatsword", "_SpookySword", 3, new PlayerAttack(18, DamageType.physical))
		{
			audioClip = "Sword",
			leavesBehindCard = wound
		};
		AddToLibrary(spookySword, true);

		var cleave = new PlayerCard("Cleave", 30, "Cleave", "_Cleave", 3, new VariableAOEAttack("Spend all your block to deal that much damage to all enemies", DamageType.physical, () => {
			// Cleave reads block, zeroes it and refreshes the display before the damage is dealt;
			// with 14 block, each enemy takes 14 and block ends at 0.
			int blockAmount = Player.GetInstance().defense;
			Player.GetInstance().defense = 0;
			CardManager.Instance.UpdateDefenseText();
			return blockAmount;
		}))
		{
			audioClip = "Axe",
			untargeted = true,
			exhaust = true
		};
		AddToLibrary(cleave, true);

		var headbutt = new PlayerCard("Headbutt", 40, "Headbutt", "_Headbutt", 3, new VariablePlayerAttack("Deal damage equal to your health", DamageType.physical, () =>
		{
			// Reads current health at the moment Execute runs.
			return Player.GetInstance().health;
		}))
		{
			healthCost = 5,
			audioClip = "Grunt"
		};
		AddToLibrary(headbutt, true);

		var metallicize = new PlayerCard("Metallicize", 30, "Metallicize", "oryx_16bit_fantasy_items_100", 3, new VariablePlayerDefend("Double your current block", () => {
			// The current block is passed to IncreaseDefense, so the gain equals the block held
			// when the card is played.
			return Player.GetInstance().defense;
		} ))
		{
			untargeted = true,
			audioClip = "Shield",
		};
		AddToLibrary(metallicize, true);

		var poisonCup = new PlayerCard("Poison Cup", 35, "PoisonFlask", "oryx_16bit_fantasy_items_10", 3, new ApplySingleTargetEffect(EffectsLib.EffectByName("Poison", 10)))
		{
			audioClip = "Throw Potion"
		};
		AddToLibrary(poisonCup, true);

		// One card bundles a 3 physical attack with 3 Poison.
		var poisonBlade = new PlayerCard("Poison Dagger", 25, "PoisonDagger", "dagger_dipped_in_poison", 1, new PlayerMultiAction(new PlayerAction[] { new PlayerAttack(3, DamageType.physical), new ApplySingleTargetEffect(EffectsLib.EffectByName("Poison", 3)) } ))
		{
			audioClip = "Sword"
		};
		AddToLibrary(poisonBlade, true);

		var mace = new PlayerCard("Morningstar", 35, "Morningstar", "oryx_16bit_fantasy_items_159", 3, new PlayerMultiAction(new PlayerAction[] { new PlayerAttack(10, DamageType.physical), new ApplySingleTargetEffect(EffectsLib.EffectByName("Weak", 2)) }))
		{
			audioClip = "Club"
		};
		AddToLibrary(mace, true);

		var ringOfTheWeak = new PlayerCard("Ring of Fear", 70, "WeakRing", "_WeakRing", 1, new PlayerMultiAction(new PlayerAction[] { new PlayerAttack(2, DamageType.magic), new ApplySingleTargetEffect(EffectsLib.EffectByName("Weak", 1)) } ))
		{
			audioClip = "Summon"
		};

		AddToLibrary(ringOfTheWeak, true);

		var bowOfIce = new PlayerCard("Ice Bow", 20, "IceBow", "_IceBow", 3, new PlayerAttack(15, DamageType.magic))
		{
			audioClip = "Ice Magic",
			isBow = true
		};
		AddToLibrary(bowOfIce, true);

		var recycleCard = new PlayerCard("Gambling Ring", 50, "Gamble", "_GambleDice", 0, new ReshuffleDeckAction())
		{
			untargeted = true,
			exhaust = true,
			audioClip = "Shuffle",
		};

		AddToLibrary(recycleCard, true);

		var crossbow = new PlayerCard("Crossbow", 45, "Crossbow", "_Crossbow", 2, new VariablePlayerAttack("Deals physical damage equal to your current block", DamageType.physical, () => {
			// Unlike Cleave, this reads block without spending it. Because the card is a bow, a
			// Nomad pays 1 instead of 2.
			return Player.GetInstance().defense;
		}) )
		{
			audioClip = "Crossbow",
			isBow = true
		};
		AddToLibrary(crossbow, true);

		var bloodlust = new PlayerCard("Bloodlust", 55, "VampiricBlade", "_Vampiric", 3, new PlayerMultiAction(new PlayerAction[] { new PlayerAttack(10, DamageType.physical), new PlayerHeal(4) } ))
		{
			audioClip = "Vampiric"
		};
		AddToLibrary(bloodlust, true);

		var dictionaryBash = new PlayerCard("Dictionary", 35, "DictionaryBash", "_Dictionary", 3, new VariablePlayerAttack("Deals {1} point of damage for each card in your deck ({cards})", DamageType.physical, () => {
			// Damage equals the deck size, so a 12-card deck deals 12.
			return Player.GetInstance().deck.originalCards.Count;
		}))
		{
			audioClip = "Thud"
		};
		AddToLibrary(dictionaryBash, true);

		var torch = new PlayerCard("Torch", 55, "Torch", "_Torch", 1, new ApplySingleTargetEffect(EffectsLib.EffectByName("Burning", 1)))
		{
			audioClip = "Magic Fire"
		};
		AddToLibrary(torch, true);

		var brokenHeart = new PlayerCard("Burning Heart", 80, "BrokenHeart", "_BrokenHeart", 0, new ApplyAOEEffect(EffectsLib.EffectByName("Burning", 1)))
		{
			healthCost = 5,
			exhaust = true,
			audioClip = string.Empty,
			untargeted = true
		};
		AddToLibrary(brokenHeart, true);

		var grappleHook = new PlayerCard("Grapple", 40, "Grapple", "_Grapple", 0, new VariablePlayerAttack("Spend all energy. Deals {7} damage per energy spent", DamageType.physical, () => {
			// The per-energy damage is already modified here, so classBonusesApply stays off; 7 per
			// energy with 3 energy left gives 21.
			return PlayerAction.GetModifiedDamage(7, DamageType.physical) * Player.GetInstance().getEnergyLeft();
		} ) {
			classBonusesApply = false
		})
		{
			// usesAllEnergy makes energyCost equal to the remaining energy, which is the same
			// value the delegate multiplies by.
			usesAllEnergy = true,
			audioClip = "Bar Fight",
			exhaust = true
		};
		AddToLibrary(grappleHook, true);

		var psychicBlast = new PlayerCard("Psychic Blast", 50, "ManaSurge", "_ManaSurge", 0, new VariableAOEAttack("Spend all energy. Deals {3} damage to all enemies per energy spent", DamageType.magic, () => {
			// Example: 3 per energy with 4 energy left deals 12 to each enemy; the bonus is already
			// in, so classBonusesApply stays off.
			return PlayerAction.GetModifiedDamage(3, DamageType.magic) * Player.GetInstance().getEnergyLeft();
		})
		{
			classBonusesApply = false
		})
		{
			audioClip = "Electric Magic",
			usesAllEnergy = true,
			untargeted = true,
			exhaust = true
		};
		AddToLibrary(psychicBlast, true);

		var contagion = new PlayerCard("Contagion", 50, "Contagion", "_Contagion", 3, new PlayerMultiAction(new PlayerAction[] { new ApplyAOEEffect(EffectsLib.EffectByName("Poison", 3)), new ApplyAOEEffect(EffectsLib.EffectByName("Weak", 1)) }) {
			overrideDescription = "Applies {poison:3} Poison and 1 Weak to all enemies" 
		})
		{
			untargeted = true,
			audioClip = "Vampiric",
			exhaust = true
		};
		AddToLibrary(contagion, true);

		var frostScroll = new PlayerCard("Frost Scroll", 45, "TatteredPaper", "_TatteredPaper2", 2, new PlayerMultiAction(new PlayerAction[] { new ApplySingleTargetEffect(EffectsLib.EffectByName("Stun", 1)), new AOEAttack(10, DamageType.magic) })
		{
			overrideDescription = "Stuns a single target. Deals {10} magic damage to all enemies"
		})
		{
			consumable = true,
			audioClip = "Avalanche"
		};
		AddToLibrary(frostScroll, true);

		var atlasBlade = new PlayerCard("Atlas' Blade", 65, "AtlasCleaver", "_AtlasCleaver", 5, new PlayerAttack(40, DamageType.physical))
		{
			exhaust = true,
			audioClip = "AtlasCleaver"
		};
		AddToLibrary(atlasBlade, true);

		var toadstoolSoup = new PlayerCard("Red Mushroom", 12, "Red Mushroom", "_RedMushroom", 3, new PlayerMultiAction(new PlayerAction[] { new ApplyAOEEffect(EffectsLib.EffectByName("Stun", 1)), new ApplyAOEEffect(EffectsLib.EffectByName("Poison", 6)) }) 
		{
			overrideDescription = "Applies 1 Stun and {poison:6} Poison to all enemies"
		})
		{
			untargeted = true,
			consumable = true,
			audioClip = "Mushroom"
		};
		AddToLibrary(toadstoolSoup, true);

		var iceMace = new PlayerCard("Ice Mace", 35, "IceMace", "_IceMace", 2, new PlayerAttack(25, DamageType.magic))
		{
			consumable = true,
			audioClip = "IceMace"
		};
		AddToLibrary(iceMace, true);

		var helmOfWit = new PlayerCard("Helm of Wit", 30, "HelmOfWit", "_HelmOfWit", 2, new VariablePlayerDefend("Gain 4 block for each card you've played this turn", () =>
			{
				// Subtracts one from the turn's play count before multiplying by 4; a count of 3
				// gives 8 block.
				return 4 * (CardTracker.Instance().cardsPlayedThisTurn - 1);
			})) 
		{
			audioClip = "MagicHelm",
			untargeted = true
		};
		AddToLibrary(helmOfWit, true);

		var tome = new PlayerCard("Iron Tome", 25, "TomeOfIron", "_TomeOfIron", 3, new VariablePlayerDefend("Gain 1 block for each card in your deck ({cards})", () => {
			return Player.GetInstance().deck.originalCards.Count;
		}))
		{
			audioClip = "MagicTome",
			untargeted = true
		};
		AddToLibrary(tome, true);

		var fireShield = new PlayerCard("Fire Shield", 40, "RedShield", "_RedShield", 3, new PlayerMultiAction(new PlayerAction[] { new PlayerAttack(8, DamageType.magic), new PlayerDefend(8) }))
		{
			audioClip = "FiryShield"
		};
		AddToLibrary(fireShield, true);

		var sacrifice = new PlayerCard("Sacrifice", 60, "RedEyedSkull", "_RedEyedSkull", 0, new GainEnergyAction(3))
		{
			untargeted = true,
			healthCost = 5,
			exhaust = true,
			audioClip = "Skull"
		};
		AddToLibrary(sacrifice, true);

		var antiMagic = new PlayerCard("Dispel Magic", 50, "AntiMagicCharm", "_AntiMagicCharm", 2, new ConsumeEffects())
		{
			untargeted = true,
			exhaust = true,
			audioClip = "AntiMagic"
		};
		AddToLibrary(antiMagic, true);

		var infect = new PlayerCard("Plague Amulet", 30, "PlagueAmulet", "_PlagueAmulet", 2, new MultiplyEffect("Poison", 2))
		{
			untargeted = true,
			audioClip = "AntiMagic"
		};
		AddToLibrary(infect, true);

		var shadowShield = new PlayerCard("Nightfall", 35, "NightfallCloak", "_NightfallCloak", 2, new PlayerMultiAction(new PlayerAction[] {
			new PlayerDefend(6),
			new ApplySingleTargetEffect(EffectsLib.EffectByName("Poison", 3))
		}))
		{
			audioClip = "NightfallCloak"
		};
		AddToLibrary(shadowShield, true);

		// PlayerCard.Copy gives each copy its own GrowingWeapon, so this card's growth is tracked
		// per copy.
		var growingDagger = new PlayerCard("Horcrux", 75, "Horcrux", "_Horcrux", 2, new GrowingWeapon(5, 5, DamageType.magic))
		{
			healthCost = 2,
			exhaust = true,
			audioClip = "Horcrux"
		};
		AddToLibrary(growingDagger, true);

		// The refund comes from energyGainOnKill, which is set on the attack action itself.
		var dragonsRage = new PlayerCard("Dragon's Rage", 45, "DragonsRage", "_DragonsRage", 2, new PlayerAttack(6, DamageType.physical, "Deals {6} physical damage. Refunds 2 energy when killing an enemy")
		{
			energyGainOnKill = 2
		})
		{
			audioClip = "DragonsRage"
		};
		AddToLibrary(dragonsRage, true);
	}

	private void AddToLibrary(PlayerCard p, bool isDiscoverable)
	{
		// Dictionary.Add throws on a duplicate key, so every card name must be unique; name-based
		// equality elsewhere depends on this too.
		library.Add(p.name, p);

		if (isDiscoverable)
		{
			treasureCards.Add(p);
		}
	}
}
