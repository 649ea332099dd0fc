/*
 * Holds the player's state for a run (health, energy, level, experience, gold, deck and buffs) as
 * one shared instance reached through static accessors. ResetInstance discards the old instance
 * and builds a fresh one from the constructor's defaults. It then copies class and avatar from
 * GameManager and applies the class stat overrides, which read the class just copied. Last, it
 * resets Tracker and adds the class cards. LevelUp changes level, health and energy, refreshes
 * LevelController and PlayerCharacterController, and repeats while leftover experience still
 * reaches the next threshold.
 */
using UnityEngine;

[System.Serializable]
public class Player {
	private static Player instance = null;

	public int health;
	public int maxHealth;
	public int maxEnergy;
	public int level;
	public int favor;
	public int defense;
	public PlayerCards deck;
	public BuffManager buffs;
	public int experience;
	public int experienceUntilNextLevel;
	public int gold;
	public int nextRemoveCardCost;
	public CharacterClass characterClass;
	public int characterAvatar;

	public int score;
	public bool didWin;
	public int HealthPerLevel;

	/// <summary>
	/// Marked non-serialized, so this scene object is not written out with the rest of the player
	/// state.
	/// </summary>
	[System.NonSerialized]
	public GameObject obj;

	public Player(){
		//initialize
		health = 20;
		HealthPerLevel = 3;
		maxHealth = 20;
		maxEnergy = 4;
		level = 1;
		favor = 0;
		defense = 0;
		deck = new PlayerCards ();
		buffs = new BuffManager ();
		obj = null;
		experience = 0;
		// The threshold depends on level, so it is computed after level is set: level 1 gives 4.
		calcXpTilNextLevel ();
		gold = 0;
		nextRemoveCardCost = 50;
		score = 0;
		didWin = false;
	}
	public static Player GetInstance(){
		if (instance == null) {
			instance = new Player ();
		}
		return instance;
	}
	public static bool isInitialized(){
		return !(instance == null);
	}

	public static void ResetInstance() {
		SetInstance (null);
		GetInstance ().characterClass = GameManager.characterClass;
		GetInstance ().characterAvatar = GameManager.characterAvatar;
		GetInstance ().setClassSpecificStartingStats ();

		Tracker.ResetInstance ();

		GetInstance ().deck.AddClassSpecificCards (GameManager.characterClass);
	}

	public static void SetInstance(Player p) {
		instance = p;
	}

	/// <summary>
	/// Unlike ResetInstance, this leaves class, avatar, class stats and class cards at the
	/// constructor defaults.
	/// </summary>
	public static void ClearInstance() {
		instance = new Player();
	}

	public void ResetHand(string[] hand){
		deck.ResetHand (hand);
	}

	/// <summary>
	/// A class with no case here keeps the constructor defaults: 20 health, 3 per level, 4 energy
	/// and 0 gold.
	/// </summary>
	private void setClassSpecificStartingStats() {
		switch (this.characterClass) {
		case CharacterClass.Crusader:
			this.health = 25;
			this.HealthPerLevel = 3;
			this.maxHealth = 25;
			break;
		case CharacterClass.Viking:
			this.health = 30;
			this.HealthPerLevel = 4;
			this.maxHealth = 30;
			break;
		case CharacterClass.Sorcerer:
			this.health = 20;
			this.HealthPerLevel = 3;
			this.maxHealth = 20;
			break;
		case CharacterClass.Bishop:
			this.health = 25;
			this.HealthPerLevel = 2;
			this.maxHealth = 25;
			break;
		case CharacterClass.Soothsayer:
			this.health = 25;
			this.HealthPerLevel = 3;
			this.maxHealth = 25;
            this.maxEnergy = 5;
			break;
		case CharacterClass.Hoodlum:
			this.health = 25;
			this.HealthPerLevel = 2;
			this.maxHealth = 25;
			break;
		case CharacterClass.Nomad:
			this.health = 25;
			this.HealthPerLevel = 3;
			this.maxHealth = 25;
			this.gold = 20;
			break;
		case CharacterClass.Royal:
			this.health = 20;
			this.HealthPerLevel = 3;
			this.maxHealth = 20;
			this.gold = 20;
			break;
		}
	}

	private void calcXpTilNextLevel(){
		experienceUntilNextLevel = level * 4;
	}

	public void CheckLevelUp(){
		if (experienceUntilNextLevel > 0 && experience >= experienceUntilNextLevel) {
			LevelUp ();
		}
	}

	/// <summary>
	/// Leftover experience carries over. At level 1 with 5 experience, the player reaches level 2
	/// with 1 experience and a new threshold of 8.
	/// </summary>
	public void LevelUp(){
		level++;
		experience -= experienceUntilNextLevel;
		calcXpTilNextLevel ();

		maxHealth += HealthPerLevel;
		// Healing is twice the per-level gain, capped at the new maximum. A Viking at 30/30 goes
		// to 34 max, and health goes to 38, which is clamped to 34.
		health += 2 * HealthPerLevel;

		if (health > maxHealth) {
			health = maxHealth;
		}

		// Levels 3, 6, 9 and so on each add one energy.
		bool leveledUpEnergy = (level % 3 == 0);
		if (leveledUpEnergy) {
			maxEnergy++;
		}

		LevelController.Instance.Refresh ();
		PlayerCharacterController.Instance.ShowLevelUpDialog (leveledUpEnergy);

		// At level 1 with 14 experience, the player goes to level 2 with 10 left (threshold 8),
		// then to level 3 with 2 left (threshold 12), and stops.
		if (experience > 0) {
			//level up until we've got enough level for the remaining xp
			CheckLevelUp ();
		}
	}

	public string getAvatarFilename() {
		return GetInstance ().characterClass.ToString () + "-" + GetInstance ().characterAvatar;
	}

	/// <summary>
	/// Fraction of max health lost: 15 of 20 health gives 5/20 = 0.25.
	/// </summary>
	public double getPercentMissingHealth() {
		double missingHealth = maxHealth - health;
		
		return missingHealth / maxHealth;
	}
		
	/// <summary>
	/// Only the Royal class gets 1.5 times poison. Math.Round rounds halves to even, so 3 gives
	/// 4.5, which becomes 4, and 5 gives 7.5, which becomes 8.
	/// </summary>
	public static int modifyPoisonAmount(int effectMagnitude) {
		if (GameManager.characterClass == CharacterClass.Royal) {
			return (int)System.Math.Round(effectMagnitude * 1.5d);
		}
		
		return effectMagnitude;
	}

    public int getEnergyLeft()
    {
        // Outside battle, or with no CardManager, this reports full maxEnergy rather than a spent
        // amount.
        if (CardManager.Instance == null || !CardManager.Instance.BattleMode)
        {
            return maxEnergy;
        } else
        {
            return CardManager.Instance.EnergyLeft;
        }
    }
}
