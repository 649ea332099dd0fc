/*
 * Builds one table of creature blueprints keyed by name, and turns entries from it into creatures
 * in the Unity scene. The constructor makes every blueprint and passes it to AddCreature. Some
 * blueprints get more setup first: an undead flag, starting effects, or a PlayerCard handed to a
 * TransmuteCardAttack. GetInstance builds the table on its first call and returns the same object
 * after that. GetByName is a lookup that logs and returns null on a miss. InstantiateByName needs
 * a registered name: it has the blueprint Create a CreatureCard for a level, spawns the card's
 * prefab with a health bar through MakeCreature, then adds copies of the blueprint's starting
 * effects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The instance built by GetInstance is the one the other methods normally read. Calling the public
/// constructor directly builds a second, independent table.
/// </summary>
public class Creatures {

	/// <summary>
	/// Cached health-bar prefab. It is static, so every Creatures object shares one load of it, and
	/// it stays null until getHealthBarPrefab first runs.
	/// </summary>
	static GameObject healthBar;

	/// <summary>
	/// Maps each blueprint's name field to the blueprint. It is public, so callers can read it or
	/// change it after construction; InstantiateByName and GetByName both look names up here.
	/// </summary>
	public Dictionary<string, CreatureBlueprint> AllCreatures;

	/// <summary>
	/// Each AddCreature call uses Dictionary.Add, so two blueprints with the same name make the
	/// constructor throw ArgumentException. A failure like that also stops GetInstance from storing
	/// an instance. The order of entries sets no priority: lookups go by name only.
	/// </summary>
	public Creatures()
	{
		// The dictionary has to exist before the first AddCreature call, because AddCreature
		// writes straight into it.
		AllCreatures = new Dictionary<string, CreatureBlueprint>();


		// ==================================================================================================
		// Level 1 Creatures
		// ==================================================================================================

		AddCreature(new CreatureBlueprint(
			"Horse Fly",
			"BlackBug",
			4,
			new List<CreatureAction>
			{
				new CreatureAttack("Sting", CreatureAnimationType.Bump, 1, 3, "Tiny Attack")
			},
			new List<string>
			{
				"buzzzzzzzzzzzzzzz"
			},
			"In sufficient numbers, these flies can skeletonize a horse in minutes."
		));

		// Most entries follow the same shape: two strings, a number, a List of CreatureAction, a
		// List of text lines, and a closing description string.
		AddCreature(new CreatureBlueprint(
			"Rat",
			"BrownRat",
			6,
			new List<CreatureAction>
			{
				new CreatureAttack("Rabid Bite", CreatureAnimationType.Bump, 2, 4, "Tiny Attack")
			},
			new List<string>
			{
				"squeak!",
				"eek!"
			},
			"An unusually large and aggressive rat."
		));

		// Pairs a CreatureAttack with a CreatureChargeUp. This attack-plus-charge pattern comes
		// back later for the Crow, Pharaoh, Brown Minotaur, Fire Golem and others.
		AddCreature(new CreatureBlueprint(
			"Wild Dog",
			"BrownDog",
			8,
			new List<CreatureAction>
			{
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 3, 5, "Medium Bite"),
				new CreatureChargeUp("Growl", 1)
			},
			new List<string>
			{
				"woof!"
			},
			"His bark only makes his bite worse!"
		));

		// A CreatureBlock sits alongside the attack here. The Kobold Minion further down repeats
		// this pattern with a different block value.
		AddCreature(new CreatureBlueprint(
			"Kobold",
			"KoboldWarrior",
			8,
			new List<CreatureAction>
			{
				new CreatureAttack("Longsword Slash", CreatureAnimationType.Bump, 2, 7, "Medium Sword"),
				new CreatureBlock("Cower", 6)
			},
			new List<string>
			{
				"You've stumbled into the wrong dungeon!",
				"Taste the cold steel of my blade!"
			},
			"A short goblinoid with cowardly and sadistic tendencies."
		));

		AddCreature(new CreatureBlueprint(
			"Thief",
			"Thief1",
			9,
			new List<CreatureAction>
			{
				new CreatureAttack("Shiv", CreatureAnimationType.Bump, 4, 9, "Medium Sword"),
				new CreatureAttack("Punch", CreatureAnimationType.Bump, 1, 5, "Medium Attack")
			},
			new List<string>
			{
				"Arrrr, give me yar gold!",
				"Nothing personal, gotta put food on thar table!"
			},
			"No hard feelings -- just trying to feed the kids!"
		));

		AddCreature(new CreatureBlueprint(
			"Bandit",
			"Thief2",
			15,
			new List<CreatureAction>
			{
				new CreatureAttack("Stab", CreatureAnimationType.Bump, 5, 10, "Medium Sword"),
				new CreatureAttack("Face Slap", CreatureAnimationType.Bump, 3, 8, "Medium Attack")
			},
			new List<string>
			{
				"Yahhhhh, those pockets be stuffed!",
				"Have ya got some gold fer me?"
			},
			"An aspiring dungeon entrepreneur."
		));


		// This list is wrapped in a NonRandomActionManager before it reaches the blueprint, so
		// this entry uses the constructor overload that takes an action manager rather than a
		// plain list.
		var crowActions = new List<CreatureAction>
		{
			new CreatureAttack("Caw", CreatureAnimationType.Bump, 2, 5, "Atonal Attack"),
			new CreatureChargeUp("Focus", 3),
		};
		// The blueprint takes the manager built from crowActions, not a list written inline. The
		// Kobold Archer, Animated Tree and Dark Ghost are built the same way.
		AddCreature(new CreatureBlueprint(
			"Crow",
			"Crow",
			7,
			new NonRandomActionManager(crowActions),
			new List<string>
			{
				"Caw cawww!!"
			},
			"Some say crows symbolize death."
		));



		// Both actions are CreatureAttack with different numbers and sound names. No charge-up or
		// block is paired with them.
		AddCreature(new CreatureBlueprint(
			"Gnoll Savage",
			"Gnoll2",
			7,
			new List<CreatureAction>
			{
				new CreatureAttack("Claw", CreatureAnimationType.Bump, 3, 5, "Medium Attack"),
				new CreatureAttack("Shiv", CreatureAnimationType.Bump, 4, 8, "Medium Sword")
			},
			new List<string>
			{
				"What's this one taste like ...",
				"You look chewy!"
			},
			"A hyena-headed, evil humanoid. His tribe is probably near."
		));

		AddCreature(new CreatureBlueprint(
			"Gnoll Warrior",
			"Gnoll3",
			9,
			new List<CreatureAction>
			{
				new CreatureAttack("Spear Strike", CreatureAnimationType.Bump, 3, 8, "Medium Sword"),
				new CreatureAttack("Shield Bash", CreatureAnimationType.Bump, 4, 6, "Medium Bash")
			},
			new List<string>
			{
				"Watch yaself, the moon's full tonight!",
				"My spear wants a taste of ya blood!"
			},
			"A hardened, hyena-headed humanoid. He's looking for trouble."
		));

		// Special case: A shaman that shoots creatures with spells and transforms cards using them
		var JadeShard = new PlayerCard("Jade Shard", 0, "JadeShard", null, 1);
		// These three fields are set on the shared JadeShard object before the blueprint is
		// registered. Whatever TransmuteCardAttack keeps therefore already has them.
		JadeShard.untargeted = true;
		JadeShard.consumable = true;
		JadeShard.description = "A useless bit of broken jade";
		// The TransmuteCardAttack gets the JadeShard card built just above, so any change to that
		// card's fields must happen before this call.
		AddCreature(new CreatureBlueprint(
			"Gnoll Shaman",
			"Gnoll4",
			10,
			new List<CreatureAction>
			{
				new TransmuteCardAttack("Transmutation", JadeShard),
				new CreatureAttack("Wind Strike", CreatureAnimationType.Swirl, 4, 8, "Medium Magic")
			},
			new List<string>
			{
				"Human no match for elemental power!"
			},
			"A hyena-headed spellcaster with something to prove."
		));

		// The Wolf, Stone Rat and Horse Fly each have a single action in their list.
		AddCreature(new CreatureBlueprint(
			"Wolf",
			"GrayDog",
			8,
			new List<CreatureAction>
			{
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 2, 6, "Medium Bite")
			},
			new List<string>
			{
				"arh-WOOO!"
			},
			"A wolf."
		));

		// The CreatureBlock comes first in this list, ahead of the attack, unlike the Kobold
		// entry.
		AddCreature(new CreatureBlueprint(
			"Pidgeon",
			"Pidgeon",
			9,
			new List<CreatureAction>
			{
				new CreatureBlock("Flight Pattern", 10),
				new CreatureAttack("Swoop", CreatureAnimationType.Bump, 8, 12, "Atonal Attack")
			},
			new List<string>
			{
				"cooo..."
			},
			"This pidgeon doesn't do much damage, but it sure is fast!"
		));

		AddCreature(new CreatureBlueprint(
			"Stone Rat",
			"GrayRat",
			7,
			new List<CreatureAction>
			{
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 2, 4, "Medium Bite")
			},
			new List<string>
			{
				"squeak!",
				"eek!"
			},
			"A rat that has absorbed the elemental magics of the surrounding mines."
		));


		// ==================================================================================================
		// Level 2 Creatures
		// ==================================================================================================


		AddCreature(new CreatureBlueprint(
			"Kobold Hermit",
			"KoboldDruid",
			8,
			new List<CreatureAction>
			{
				new SummonMinion("Summon", "Blink Dog")
			},
			new List<string>
			{
				"My sanctuary will not be defiled!"
			},
			"A magical and over-protective dog lover."
		));

		// Blink Dog is the name the Kobold Hermit's SummonMinion passes as a string. Renaming this
		// entry without changing that string would break the match.
		AddCreature(new CreatureBlueprint(
			"Blink Dog",
			"BlackDog",
			6,
			new List<CreatureAction>
			{
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 2, 6, "Medium Attack"),
				new CreatureDodge("Blink", "Blinks rapidly back and forth between this plane and the ethereal plane, gaining Dodge.")
			},
			new List<string>
			{
				"woof!"
			},
			"An intelligent canine, looking suspiciously like it's not from this realm."
		));


		// The Reload entry is a CreatureDoNothing placed right after the attack. It goes into a
		// NonRandomActionManager on the next statement.
		var KoboldArcherActions = new List<CreatureAction>
		{
			new CreatureAttack("Bow and Arrow", CreatureAnimationType.Swirl, 3, 5, "Bow"),
			new CreatureDoNothing("Reload", "Reloads its bow")
		};
		// The NonRandomActionManager is built inline from KoboldArcherActions and passed where
		// other entries pass a List.
		AddCreature(new CreatureBlueprint(
			"Kobold Archer",
			"KoboldArcher",
			6,
			new NonRandomActionManager(KoboldArcherActions),
			new List<string>
			{
				"Eat steel!"
			},
			"A short goblinoid with a love of archery"
		));

		AddCreature(new CreatureBlueprint(
			"Kobold Minion",
			"KoboldMinion",
			7,
			new List<CreatureAction>
			{
				new CreatureAttack("Slash", CreatureAnimationType.Bump, 4, 6, "Medium Sword"),
				new CreatureBlock("Cower", 7)
			},
			new List<string>
			{
				"C'mon, lemme at 'em!"
			},
			"A short goblinoid with a pointy dagger"
		));

		// This blueprint is kept in a variable instead of being passed straight to AddCreature,
		// because its startingEffects list is filled in before registration.
		var MagmaTroll = new CreatureBlueprint(
			"Magma Troll",
			"Troll1",
			20,
			new List<CreatureAction>
			{
				new SummonMinion("Summon", "Lava Spider"),
				new CreatureAttack("Club", CreatureAnimationType.Bump, 10, 16, "Big Attack")
			},
			new List<string>
			{
				"Raaaaaarrrrrgh!"
			},
			"Its rude manners and dominating tendencies prevent it from living anywhere but the most inhospitable environments."
		);
		// Effects added to startingEffects are copied onto every creature that InstantiateByName
		// makes from this blueprint. The 1 is passed to EffectsLib.EffectByName together with the
		// name Enrage.
		MagmaTroll.startingEffects.Add(EffectsLib.EffectByName("Enrage", 1));
		AddCreature(MagmaTroll);

		// Lava Spider must keep this exact name, because the Magma Troll's SummonMinion passes
		// "Lava Spider" as a string.
		AddCreature(new CreatureBlueprint(
			"Lava Spider",
			"Spider1",
			2,
			new List<CreatureAction>
			{
				new CreatureAttack("Web Spin", CreatureAnimationType.Bump, 5, 8, "Medium Magic"),
			},
			new List<string>
			{
				"hisssss"
			},
			"Watch out for its webs!"
		));




		// ==================================================================================================
		// Level 3 Creatures
		// ==================================================================================================

		AddCreature(new CreatureBlueprint(
			"Angel",
			"Angel",
			16,
			new List<CreatureAction>
			{
				new CreatureMultiBuff("Bless", CreatureAnimationType.Bump, new List<CreatureAction>
				{
					new HealAllCreatures("Heal", 3),
					new EffectAllCreatures("Stronghold", "Gives each creature 5 block", "It's blocking for everyone!", EffectsLib.EffectByName("Block", 5), "Medium Magic"),
					new EffectAllCreatures("Rally", "Strengthens everyone by 2", "It's strengthening everyone!", EffectsLib.EffectByName("Strength", 2), "Medium Magic")
				}, "Bestows a plethora of blessings on all creatures in play.", "Medium Magic")
			},
			new List<string>
			{
				"Free me, please!",
				"Help, I need you!"
			},
			"An angel from heaven, trapped in hell."
		));

		// SummonOnceThenRepeatOtherActions takes one SummonMinion and a separate array of other
		// actions. Here the summon names "Devil", the same name this blueprint registers under.
		var DevilActions = new SummonOnceThenRepeatOtherActions(
			new SummonMinion("Misery loves company", "Devil"),
			new CreatureAction[]
			{
				new CreatureAttack("Demon Slap", CreatureAnimationType.Bump, 4, 6, "Medium Attack")
			});
		// This overload receives the DevilActions manager built above, not a List of actions.
		AddCreature(new CreatureBlueprint(
			"Devil",
			"Devil",
			8,
			DevilActions,
			new List<string>
			{
				"Die, you stupid adventurer!",
				"I'm going to enjoy this!",
			},
			"A devil, straight from the pits of hell."
		));


		AddCreature(new CreatureBlueprint(
			"Red Hood",
			"RedHood",
			11,
			new List<CreatureAction>
			{
				new CreatureAttack("Flurry of Blades", CreatureAnimationType.Bump, 4, 13, "Big Attack"),
			},
			new List<string>
			{
				"Tally ho, mates!",
				"Onward, men!"
			},
			"The leader of the brigand tribe."
		));

		AddCreature(new CreatureBlueprint(
			"Brigand",
			"HoodBandit",
			7,
			new List<CreatureAction>
			{
				new CreatureAttack("Stab", CreatureAnimationType.Bump, 4, 6, "Medium Sword"),
			},
			new List<string>
			{
				"Where do we go next, boss?"
			},
			"A simple minded follower."
		));

		// A one of a kind creature
		AddCreature(new CreatureBlueprint(
			"Genasi Rogue",
			"GenasiFighter1",
			5,
			new List<CreatureAction>
			{
				new CreatureAttack("Psi Burst", CreatureAnimationType.Swirl, 8, 20, "Big Magic"),
				new CreatureAttack("Scimitar", CreatureAnimationType.Bump, 5, 7, "Big Sword"),
			},
			new List<string>
			{
				"I vill read ze mind of my enemies"
			},
			"A versatile captain, this rogue uses magic as well as swords."
		));



		AddCreature(new CreatureBlueprint(
			"Genasi Goon",
			"GenasiFighter2",
			10,
			new List<CreatureAction>
			{
				new CreatureAttack("Cutlass", CreatureAnimationType.Bump, 4, 6, "Medium Sword"),
			},
			new List<string>
			{
				"Ve vill destroy you!",
				"Vhat do you vant?"
			},
			"This goon can swing a sword, but not much else."
		));



		// Held in a variable so the Vampiric starting effect can be added before AddCreature
		// registers it.
		var VampiricBat = new CreatureBlueprint(
			"Vampire Bat",
			"RedBat",
			8,
			new List<CreatureAction>
			{
				new CreatureAttack("Vampiric Bite", CreatureAnimationType.Bump, 2, 6, "Tiny Attack")
			},
			new List<string>
			{
				"** % * % -- . *"
			},
			"These bats prey on the life force of of anything they can get their teeth on."
		);
		// The Vampiric effect with value 1 joins startingEffects, and InstantiateByName copies it
		// onto each Vampire Bat it creates.
		VampiricBat.startingEffects.Add(EffectsLib.EffectByName("Vampiric", 1));
		AddCreature(VampiricBat);

		// Special case: A spider that transfers its venom to the player
		var venomPoisonedBite = new PlayerCard("Infected Bite", 0, "DiseasedBite", null, 2, null);
		// healthCost is set only on some transmute cards: here 2, the Cobra's card 5, and the Burn
		// card 1. The goo, jade and rock cards leave it unset.
		venomPoisonedBite.healthCost = 2;
		venomPoisonedBite.untargeted = true;
		venomPoisonedBite.consumable = true;
		venomPoisonedBite.description = "You can feel the disease sap your strength";
		AddCreature(new CreatureBlueprint(
			"Black Widow",
			"Spider2",
			8,
			new List<CreatureAction>
			{
				new TransmuteCardAttack("Infected Bite", venomPoisonedBite)
			},
			new List<string>
			{
				"hisssss"
			},
			"A deadly spider with a poisonous bite."
		));



		AddCreature(new CreatureBlueprint(
			"Pharaoh",
			"Pharaoh",
			10,
			new List<CreatureAction>
			{
				new CreatureAttack("Slam", CreatureAnimationType.Bump, 5, 7, "Medium Attack"),
				new CreatureChargeUp("Fester", 4)
			},
			new List<string>
			{
				"Kneel before your god!",
				"Why aren't you kneeling?"
			},
			"The dead body of King Tut."
		){
			// An object initializer sets isUndead right after construction. This has the same
			// result as the later pattern of setting ghost.isUndead on a variable.
			isUndead = true
		});
		AddCreature(new CreatureBlueprint(
			"Mummy",
			"Mummy",
			7,
			new List<CreatureAction>
			{
				new CreatureAttack("Slam", CreatureAnimationType.Bump, 6, 8, "Medium Bash")
			},
			new List<string>
			{
				"Rrahuahrur!"
			},
			"A brain dead and completely stupid mummy."
		){
			isUndead = true
		});

		// Special case: A snake that fills your hand with nefaria when it bites
		var nefariaBite = new PlayerCard("Poisoned Bite", 0, "BlackHole", null, 0);
		// All the card fields, healthCost among them, are set before the Cobra blueprint that
		// takes this card is registered.
		nefariaBite.healthCost = 5;
		nefariaBite.untargeted = true;
		nefariaBite.consumable = true;
		nefariaBite.description = "A nasty bite from a poisonous cobra";
		AddCreature(new CreatureBlueprint(
			"Cobra",
			"Cobra",
			9,
			new List<CreatureAction>
			{
				new TransmuteCardAttack("Poisonous Fangs", nefariaBite),
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 5, 8, "Medium Bite")
			},
			new List<string>
			{
				"What'sssss for dinner?",
				"Ssslither up next to me, child"
			},
			"A powerful snake, known for it's venomous fangs."
		));

		// Special case: An ooze that fills your hand with junk
		var blueGoo = new PlayerCard("Blue Goo", 0, "BlueGooCard", null, 5);
		blueGoo.untargeted = true;
		blueGoo.consumable = true;
		blueGoo.description = "The goo envelops your hand, taking considerable effort to get free";
		AddCreature(new CreatureBlueprint(
			"Blue Ooze",
			"BlueGoo",
			10,
			new List<CreatureAction>
			{
			    new TransmuteCardAttack("Goo!", blueGoo),
				new CreatureAttack("Slime", CreatureAnimationType.Bump, 8, 12, "Big Attack")
			},
			new List<string>
			{
				"blorgh blorgh blorgh"
			},
			"A giant pile of blue goo, drooping under it's own weight."
		));

		// Stored in a variable so the Ethereal starting effect can be attached before
		// registration.
		var genie = new CreatureBlueprint(
			"Genie",
			"Genie",
			9,
			new List<CreatureAction>
			{
				new CreatureHealPlayer("Grant Wish", 10),
				new CreatureAttack("Wreak Havoc", CreatureAnimationType.Bump, 25, 30, "Medium Bash"),
			},
			new List<string>
			{
				"I will do with you as I see fit",
				"Come closer, that I may bless you"
			},
			"A fickle being who randomly heals and destroys at his will"
		);
		// The Genie, Ghost and Dark Ghost are the entries that get an Ethereal starting effect,
		// each with value 1.
		genie.startingEffects.Add(EffectsLib.EffectByName("Ethereal", 1));
		AddCreature(genie);


		AddCreature(new CreatureBlueprint(
			"Brown Minotaur",
			"BrownMinotaur",
			10,
			new List<CreatureAction>
			{
				 new CreatureAttack("Charge", CreatureAnimationType.Bump, 6, 8, "Medium Attack"),
				new CreatureChargeUp("Snort", 5)
			},
			new List<string>
			{
				"How dare you enter my dungeon!"
			},
			"Brown Minotaurs are powerful loners, unlike their gray cousins"
		));


		// The summon here names "Gray Minotaur", the same name this blueprint registers under,
		// just as the Devil's summon does.
		var GrayMinotaurActions = new SummonOnceThenRepeatOtherActions(
			new SummonMinion("Call for friend", "Gray Minotaur"),
			new CreatureAction[]
			{
				new CreatureAttack("Charge", CreatureAnimationType.Bump, 4, 6, "Medium Attack"),
			});
		AddCreature(new CreatureBlueprint(
			"Gray Minotaur",
			"GrayMinotaur",
			9,
			GrayMinotaurActions,
			new List<string>
			{
				"Just you wait until my friends get here!"
			},
			"Gray Minotaurs aren't very strong, but their social nature more than compensates"
		));

		// A plain List is passed straight to the blueprint this time, with no
		// NonRandomActionManager around it.
		var ghostActions = new List<CreatureAction>
		{
			new CreatureAttack("Haunt", CreatureAnimationType.Bump, 8, 10, "Summon"),
			new CreatureDodge("Evade", "Prepares to evade the player, gaining dodge")
		};
		var ghost = new CreatureBlueprint(
			"Ghost",
			"Ghost",
			9,
			ghostActions,
			new List<string>
			{
				"ooooOOOOOoooohhh..."
			},
			"This ghost thinks it's much scarier than it actually is"
		);
		// The undead flag and the starting effect are both set on the blueprint before
		// AddCreature, so InstantiateByName finds them in place.
		ghost.isUndead = true;
		ghost.startingEffects.Add(EffectsLib.EffectByName("Ethereal", 1));
		AddCreature(ghost);


		AddCreature(new CreatureBlueprint(
			"Fire Golem",
			"FireGolem",
			15,
			new List<CreatureAction>
			{
				new CreatureAttack("Titan Slam", CreatureAnimationType.Bump, 10, 15, "Big Attack"),
				new CreatureChargeUp("Inflame Self", 5)
			},
			new List<string>
			{
				"BURN BURN BURN",
				"HOW I LOVE THE SMELL OF BURNING FLESH"
			},
			"A flaming titan from a darker realm"
		));
		// Special case: Stone is deadly, and the summons rocks at you
		var rockpile = new PlayerCard("Rock Pile", 0, "RockPileCard", null, 2);
		rockpile.untargeted = true;
		rockpile.consumable = true;
		rockpile.description = "The rocks fall around you, pinning you down.";
		AddCreature(new CreatureBlueprint(
			"Stone Golem",
			"StoneGolem",
			10,
			new List<CreatureAction>
			{
				new CreatureBlock("Harden", 20),
				new TransmuteCardAttack("Avalanche", rockpile)
			},
			new List<string>
			{
				"ROCKS ARE MY FAVORITE SHAPE",
				"YOU LOOK LIKE YOU NEED A BOULDER TO THE FACE"
			},
			"The dumbest of the titans, only interested in self preservation"
		));


		// Special case: A summoner, but if the minion dies it can resummon it
		var necromancer = new CreatureBlueprint(
			"Necromancer",
			"DarkMage",
			12,
			new List<CreatureAction>
			{
				new SummonMinion("Summon", "Skeleton")
			},
			new List<string>
			{
				"You'll never defeat me!",
				"Feel the wrath of Grubosh!",
				"The undead will prevail!",
			},
			"A dark thanophiliac, consumed by lust for power over death."
		);
		// The Necromancer's SummonMinion names "Skeleton", which is the name of the blueprint
		// added just below.
		necromancer.isUndead = true;
		AddCreature(necromancer);

		// Skeleton is the name the Necromancer summons, so this entry's first argument must stay
		// "Skeleton".
		var skeleton = new CreatureBlueprint(
			"Skeleton",
			"Skeleton",
			6,
			new List<CreatureAction>
			{
				new CreatureAttack("Gnaw", CreatureAnimationType.Bump, 6, 10, "Medium Attack"),
				new CreatureAttack("Bash", CreatureAnimationType.Bump, 8, 12, "Medium Bash"),
			},
			new List<string>
			{
				"*click* *click*",
				"... unnggggghhhh ...",
			},
			"A rattling mix of bones and dark magic."
		);
		skeleton.isUndead = true;
		AddCreature(skeleton);



		// This card is set up the same way as blueGoo, but with 3 as the last constructor argument
		// instead of 5. The two also share the same description text.
		var greenGoo = new PlayerCard("Green Goo", 0, "GreenGooCard", null, 3);
		greenGoo.untargeted = true;
		greenGoo.consumable = true;
		greenGoo.description = "The goo envelops your hand, taking considerable effort to get free";
		AddCreature(new CreatureBlueprint(
			"Green Ooze",
			"GreenGoo",
			10,
			new List<CreatureAction>
			{
			    new TransmuteCardAttack("Goo!", greenGoo),
				new CreatureAttack("Slime", CreatureAnimationType.Bump, 7, 10, "Medium Attack")
			},
			new List<string>
			{
				"shnorf shnorf shnorf"
			},
			"A gross looking pile of green goo from the sewer."
		));

		AddCreature(new CreatureBlueprint(
			"Pollywog Shaman",
			"PollywogShaman",
			8,
			new List<CreatureAction>
			{
				new CreatureDodge("Magic Shield", "Summons a magical shield, gaining dodge"),
				new CreatureReshufflePlayerDeck("Confuse"),
				new CreatureAttack("Poke", CreatureAnimationType.Bump, 4, 6, "Medium Attack")
			},
			new List<string>
			{
				"I am one with the eternal"
			},
			"A mystical being with strange powers"
		));
		AddCreature(new CreatureBlueprint(
			"Pollywog Mama",
			"PollywogMama",
			11,
			new List<CreatureAction>
			{
				new HealAllCreatures("Heal", 5)
			},
			new List<string>
			{
				"Don't take my babies!"
			},
			"An over-protective mother, capable of healing her offspring"
		));
		AddCreature(new CreatureBlueprint(
			"Pollywog Fighter",
			"PollywogFighter",
			9,
			new List<CreatureAction>
			{
				new CreatureAttack("Strike", CreatureAnimationType.Bump, 8, 10, "Medium Sword"),
				new CreatureChargeUp("Sharpen Spear", 2)
			},
			new List<string>
			{
				"hah, you're going down! nyuk nyuk nhuk!"
			},
			"A classically trained but sarcastic little fighter"
		));

		var TreeActions = new List<CreatureAction>
		{
			new CreatureAttack("Slam", CreatureAnimationType.Bump, 5, 8, "Medium Bash"),
			new CreatureChargeUp("Grow", 10)
		};
		AddCreature(new CreatureBlueprint(
			"Animated Tree",
			"AnimatedTree",
			16,
			new NonRandomActionManager(TreeActions),
			new List<string>
			{
				"bark! bark!",
				"the only thing I hate more than dogs is YOU"
			},
			"A gnarled old tree, animated and driven to vengeance by the touch of an evil sorcerer."
		));

		// The summon targets "Water Droplet", the name this blueprint registers under. The array
		// after it holds two actions, a CreatureDodge and a CreatureAttack.
		var WaterDropletActions = new SummonOnceThenRepeatOtherActions(
			new SummonMinion("Flood", "Water Droplet"),
			new CreatureAction[]
			{
				new CreatureDodge("Freeze", "Becomes a slick droplet for one turn, incapable of taking damage"),
				new CreatureAttack("Water Torture", CreatureAnimationType.Bump, 1, 3, "Tiny Attack")
			});
		// The number passed here is 3, the same as the Fire Droplet's.
		AddCreature(new CreatureBlueprint(
			"Water Droplet",
			"WaterDroplet",
			3,
			WaterDropletActions,
			new List<string>
			{
				"drip ...... drip ......"
			},
			"Just a drop of water."
		));

		// CreatureHarmSelf is paired with a regular attack. The value 2 is passed to it as given.
		var zombie = new CreatureBlueprint(
			"Zombie",
			"Zombie",
			11,
			new List<CreatureAction>
			{
				new CreatureAttack("Bash", CreatureAnimationType.Bump, 9, 11, "Medium Attack"),
				new CreatureHarmSelf("Fall Over", 2)
			},
			new List<string>
			{
				"unnngghhhhhhh..."
			},
			"A brain dead but dangerous foe"
		);
		// Set after construction and before AddCreature, so the stored blueprint carries the flag.
		zombie.isUndead = true;
		AddCreature(zombie);

		// Special case: An area effect card that burns you nasty
		var FireDropletCard = new PlayerCard("Burn", 0, "BurnCard", null, 1);
		// Like the other transmute cards, this one is marked untargeted and consumable. It also
		// sets healthCost, to 1.
		FireDropletCard.untargeted = true;
		FireDropletCard.consumable = true;
		FireDropletCard.description = "Ah! Something in your hand has been burned!";
		FireDropletCard.healthCost = 1;
		// The summon names "Fire Droplet", and the only other action is a TransmuteCardAttack
		// carrying FireDropletCard.
		var FireDropletActions = new SummonOnceThenRepeatOtherActions(
			new SummonMinion("Spread Flame", "Fire Droplet"),
			new CreatureAction[]
			{
				new TransmuteCardAttack("Burn", FireDropletCard)
			});
		AddCreature(new CreatureBlueprint(
			"Fire Droplet",
			"FireDroplet",
			3,
			FireDropletActions,
			new List<string>
			{
				"Ouch!",
				"ooh, that's hot!"
			},
			"A drop of pure fire from the depths of hell"
		));

		// These three actions go into a NonRandomActionManager in the next statement, in the order
		// charge-up, attack, do-nothing.
		var DarkGhostActions = new List<CreatureAction>
		{
		   new CreatureChargeUp("Dream", 5),
		   new CreatureAttack("Split Soul", CreatureAnimationType.Bump, 30, 35, "Big Magic"),
		   new CreatureDoNothing("Recover", "Recovers from performing 'Split Soul'")
		};
		// The manager is built inline from DarkGhostActions. isUndead and an Ethereal effect are
		// added afterwards, on the variable.
		var DarkGhost = new CreatureBlueprint(
			"Dark Ghost",
			"DarkGhost",
			10,
			new NonRandomActionManager(DarkGhostActions),
			new List<string>
			{
				"ooooOOOOOoooohhh..."
			},
			"This ghost thinks it's about as scary as it actually is"
		);
		// Both flags go onto DarkGhost before it is registered on the line after next.
		DarkGhost.isUndead = true;
		DarkGhost.startingEffects.Add(EffectsLib.EffectByName("Ethereal", 1));
		AddCreature(DarkGhost);


		// The Witch's only action summons "Sand Worm", which must match the name given to the Sand
		// Worm entry below.
		AddCreature(new CreatureBlueprint(
			"Witch",
			"Witch",
			10,
			new List<CreatureAction>
			{
				new SummonMinion("Vermin Spawn", "Sand Worm")
			},
			new List<string>
			{
				"I'll get you, my pretty!"
			},
			"An old hag with a knack for sorcery"
		));

		// Sand Worm registers with 1 as its number, the same value the Scorpion uses.
		AddCreature(new CreatureBlueprint(
			"Sand Worm",
			"SandWorm",
			1,
			new List<CreatureAction>
			{
				new CreatureAttack("Bite", CreatureAnimationType.Bump, 12, 14, "Atonal Attack"),
				new CreatureDodge("Bury", "Bury in the ground, gaining dodge")
			},
			new List<string>
			{
				"Life is meaningless anyway",
				"What's the point of it all"
			},
			"A depressed vermin from another plane"
		));

		// The Blue Witch's only action summons "Scorpion", which is defined in the next entry.
		AddCreature(new CreatureBlueprint(
			"Blue Witch",
			"BlueWitch",
			10,
			new List<CreatureAction>
			{
				new SummonMinion("Vermin Spawn", "Scorpion")
			},
			new List<string>
			{
				"I'll bake you into a pie!"
			},
			"An old blue hag with a knack for sorcery. Maybe she's cold?"
		));

		// Scorpion must keep this name for the Blue Witch's SummonMinion string to match it.
		AddCreature(new CreatureBlueprint(
			"Scorpion",
			"Scorpion",
			1,
			new List<CreatureAction>
			{
				new CreatureAttack("Pincers", CreatureAnimationType.Bump, 12, 14, "Atonal Attack"),
				new CreatureDodge("Bury", "Bury in the ground, gaining dodge")
			},
			new List<string>
			{
				"Oh, you again?",
				"Can you STOP trying to kill me?"
			},
			"An annoyed vermin from another plane"
		));

		// Special case: Destroys gold
		AddCreature(new CreatureBlueprint(
			"Mimic",
			"AnimatedChest",
			12,
			new List<CreatureAction>
			{
				new CreatureBlock("Close Lid", 20),
				new StealGoldAction("Destroy Gold", 20)
			},
			new List<string>
			{
				"om nom nom",
				"gimme your gold!",
				"gimme gimme gimme!"
			},
			"A predatory shapechanger, disguised as a treasure chest. All it wants to do is to ruin a poor adventurer's fortune"
		));


		// Special case: Can temporarily steal control of the player hand
		AddCreature(new CreatureBlueprint(
			"Beholder",
			"Beholder",
			10,
			new List<CreatureAction>
			{
				new CreatureDisarmPlayer("Disarm"),
				new CreatureAttack("Inflict Wounds", CreatureAnimationType.Swirl, 10, 15, "Big Magic"),
				new CreatureUnshieldPlayer("Force Hand"),
				new HealAllCreatures("Invigorate Creatures", 5)
			},
			new List<string>
			{
				"-.. .. . / -. --- .--",
				"... ..- ..-. ..-. . .-."
			},
			"A powerful aberration with many magical abilities"
		));

		// Its action list pairs an attack with a CreatureDodge, the same pattern the Sand Worm and
		// Blink Dog use.
		AddCreature(new CreatureBlueprint(
			"Eyeball Swarm",
			"EyeballSwarm",
			4,
			new List<CreatureAction>
			{
				new CreatureAttack("Pupil Slam", CreatureAnimationType.Bump, 5, 7, "Atonal Attack"),
				new CreatureDodge("Blink", "Gains dodge by blinking its eyeballs rapidly")
			},
			new List<string>
			{
				"... ..- ..-. ..-. . .-.?",
				".-- .... .- .- .-?"
			},
			"Not-so-distant cousins of the beholder race"
		));





		// The name "Skeleton Warrior" must match the Undead Lord's second SummonMinion string.
		var skeletonWarrior = new CreatureBlueprint(
			"Skeleton Warrior",
			"SkeletonWarrior",
			6,
			new List<CreatureAction>
			{
				new CreatureAttack("Longsword Slash", CreatureAnimationType.Bump, 2, 8, "Medium Sword"),
				new CreatureAttack("Shield Bash", CreatureAnimationType.Bump, 3, 4, "Medium Bash"),
			},
			new List<string>
			{
				"*click* *click*",
				"... unnggggghhhh ...",
			},
			"A rattling mix of bones and dark magic."
		);
		skeletonWarrior.isUndead = true;
		AddCreature(skeletonWarrior);

		// The name "Skeleton Archer" must match the Undead Lord's first SummonMinion string.
		var skeletonArcher = new CreatureBlueprint(
			"Skeleton Archer",
			"SkeletonArcher",
			3,
			new List<CreatureAction>
			{
				new CreatureAttack("Piercing Arrow", CreatureAnimationType.Swirl, 4, 10, "Bow"),
			},
			new List<string>
			{
				"*click* *click*",
				"... unnggggghhhh ...",
			},
			"A rattling mix of bones and dark magic."
		);
		skeletonArcher.isUndead = true;
		AddCreature(skeletonArcher);

		// The Undead Lord's action list holds only two SummonMinion entries, naming the two
		// skeleton blueprints registered just above.
		var boss = new CreatureBlueprint(
			"Undead Lord",
			"UndeadMage",
			9,
			new List<CreatureAction>
			{
				new SummonMinion("Summon", "Skeleton Archer"),
				new SummonMinion("Summon", "Skeleton Warrior")
			},
			new List<string>
			{
				"You will make it no further",
				"An adventurer, how quaint"
			},
			"The great and terrible lord of the dungeon"
		);
		// The flag is set before registration, like the other undead blueprints kept in variables.
		boss.isUndead = true;
		AddCreature(boss);


		// Held in a variable so isUndead can be set before AddCreature.
		var reaper = new CreatureBlueprint(
			"Grim Reaper",
			"UndeadScytheLord",
			12,
			new List<CreatureAction>
			{
				new CreatureAttack("Vorpal Slice", CreatureAnimationType.Bump, 5, 10, "Big Sword"),
				new CreatureAttack("Execute", CreatureAnimationType.Bump, 12, 18, "Big Attack")
			},
			new List<string>
			{
				"How would you like to die?"
			},
			"The Undead Lord's servant and harbinger of death"
		);
		// After this line the blueprint is registered with its undead flag already set.
		reaper.isUndead = true;
		AddCreature(reaper);


		// The cast picks the constructor overload that takes a CreatureActionManager; a bare null
		// could also match the List overload. The text lines are null and the description is
		// empty, so anything reading those fields from this blueprint has to accept null and empty
		// values.
		AddCreature(new CreatureBlueprint(
			"Card Crusader",
			"CardCrusader",
			1,
			(CreatureActionManager)null,
			null,
			""
		));
	}

	/// <summary>
	/// Starts null. GetInstance fills it on first use, and it is never cleared in this class.
	/// </summary>
	static Creatures instance = null;
	/// <summary>
	/// On first call this runs the whole constructor, building every blueprint before returning.
	/// Every later call returns that same object without rebuilding it.
	/// </summary>
	public static Creatures GetInstance() {
		// If the constructor throws, for example on a duplicate name, instance stays null and the
		// next call tries the whole build again.
		if (instance == null)
			instance = new Creatures();
		return instance;
	}

	/// <summary>
	/// Registers a blueprint under its name field. It is private, so only the constructor fills the
	/// table through this method.
	/// </summary>
	void AddCreature(CreatureBlueprint c) {
		// Dictionary.Add throws on a duplicate key, so two blueprints with the same name stop
		// construction. A null name throws as well.
		AllCreatures.Add(c.name, c);
	}

	/// <summary>
	/// A lookup that does not throw on a miss. Callers must check for a null result, because an
	/// unknown name logs an error and returns null.
	/// </summary>
	public CreatureBlueprint GetByName(string name) {
		CreatureBlueprint c;
		// TryGetValue avoids the KeyNotFoundException that the indexer in InstantiateByName would
		// raise on a miss.
		if (AllCreatures.TryGetValue(name, out c))
			return c;

		// The missing name is put into the Unity error log, and null is returned to the caller.
		Debug.LogError("Can't find creature prefab '" + name + "'!");
		return null;
	}

	/// <summary>
	/// Builds a live creature from a registered blueprint: the blueprint creates the card,
	/// MakeCreature spawns its GameObject, and then the starting effects are added. The same
	/// blueprint can be turned into any number of separate cards this way.
	/// </summary>
	public CreatureCard InstantiateByName(string name, Vector3 position, int level) {
		// The indexer throws KeyNotFoundException for an unknown name, unlike GetByName, which
		// logs and returns null.
		var blueprint = AllCreatures[name];

		// The level goes to the blueprint's Create method. Whatever it produces decides the
		// maxHealth and prefab that MakeCreature reads next.
		var result = blueprint.Create(level);
		// The spawned GameObject is stored on the card before any starting effect is added, so the
		// card already has its object when AddEffect runs.
		result.obj = MakeCreature(result, position);
		// Each starting effect is passed through copy() before AddEffect, for every instance made.
		// A blueprint with an empty startingEffects list simply adds nothing.
		foreach (var e in blueprint.startingEffects) {
			result.AddEffect(e.copy());
		}
		return result;
	}

	GameObject MakeCreature(CreatureCard creature, Vector3 position) {
		// Loads the prefab path "Prefabs/" plus the card's prefab field. Resources.Load returns
		// null when nothing is at that path, so the prefab name has to exist under a Resources
		// folder.
		var result = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/" + creature.prefab), position, Quaternion.identity);

		// The health bar spawns 0.27 units above the creature's position. For example, a creature
		// at (2, 1, 0) gets its bar at (2, 1.27, 0).
		var hb = GameObject.Instantiate(getHealthBarPrefab(), position + new Vector3(0, 0.27f, 0), Quaternion.identity);
		// Current and maximum are both maxHealth, so the bar starts full.
		hb.GetComponentInChildren<SimpleHealthBar>().UpdateBar(creature.maxHealth, creature.maxHealth);
		// Parenting makes the bar follow the creature. SetParent keeps world position by default,
		// so the 0.27 offset stays as a local offset.
		hb.transform.SetParent(result.transform);

		return result;
	}

	/// <summary>
	/// Lazy loader for the shared health-bar prefab. The first call loads it, and later calls
	/// return the cached static reference.
	/// </summary>
	GameObject getHealthBarPrefab()
	{
		// Unity's overloaded null check also treats a destroyed object as null, so a destroyed
		// cache entry would be loaded again here.
		if (healthBar == null)
		{
			healthBar = (GameObject)Resources.Load("Prefabs/HealthBar");
		}

		return healthBar;
	}
}
