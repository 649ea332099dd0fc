/*
 * Keeps a fixed table of monster groups for each floor, shared through a lazily built single
 * instance. The constructor fills the table once. Callers take a copy of one floor's list with
 * GetEncountersForLevel and pick a MonsterSpawnInfo. They then pass it to SpawnMonstersFromInfo,
 * which turns it into Encounter objects. The number of monsters is rolled at random, their level
 * comes from the current floor, and any Pet chain is spawned after them into the same list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class WanderingMonsters {
	private static WanderingMonsters _instance;
	/// <summary>
	/// Keys are zero-based floor indexes (the constructor's "level 1" block uses key 0). Each value
	/// lists that floor's candidate groups in insertion order.
	/// </summary>
	public Dictionary<int,List<MonsterSpawnInfo>> encounters;

	/// <summary>
	/// Keys 0 to 9 are filled. Keys 3 and 6 get two groups each, key 9 gets one, and the rest get
	/// five each.
	/// </summary>
	public WanderingMonsters () {
		encounters = new Dictionary<int,List<MonsterSpawnInfo>>();
		
		//level 1
		addEncounter(0, new MonsterSpawnInfo("Horse Fly", 5,6));
		addEncounter(0, new MonsterSpawnInfo("Rat", 4,5)); 
		addEncounter(0, new MonsterSpawnInfo("Wild Dog", 3,4));
		addEncounter(0, new MonsterSpawnInfo("Kobold", 3,3,1));
		addEncounter(0, new MonsterSpawnInfo("Thief", 2,2,1));

		//level 2
		addEncounter(1, new MonsterSpawnInfo("Bandit", 1,1,3));
		addEncounter(1, new MonsterSpawnInfo("Crow", 4,5,0));
		addEncounter(1, new MonsterSpawnInfo("Gnoll Savage", 2,2,0, new MonsterSpawnInfo("Rat", 3,4,-1)));
		addEncounter(1, new MonsterSpawnInfo("Gnoll Warrior", 1,1,2,new MonsterSpawnInfo("Gnoll Savage",1,1,1)));
		addEncounter(1, new MonsterSpawnInfo("Gnoll Shaman", 1,1,1,new MonsterSpawnInfo("Gnoll Warrior",2,3,0)));

		//level 3
		addEncounter(2, new MonsterSpawnInfo("Stone Rat", 5,6));
		addEncounter(2, new MonsterSpawnInfo("Kobold Hermit", 1,1,2, new MonsterSpawnInfo("Blink Dog", 2,3,-1)));
		addEncounter(2, new MonsterSpawnInfo("Wolf", 4,5));
		addEncounter(2, new MonsterSpawnInfo("Kobold Archer", 1,2,0, new MonsterSpawnInfo("Kobold Minion",2,3,-1)));
		addEncounter(2, new MonsterSpawnInfo("Pidgeon", 2,2,0));

		//level 4
		addEncounter(3, new MonsterSpawnInfo("Magma Troll", 1,1,2,new MonsterSpawnInfo("Lava Spider",2,2,1)));
		addEncounter(3, new MonsterSpawnInfo("Devil", 1,1,5, new MonsterSpawnInfo("Angel", 1,1,3)));

		//level 5
		addEncounter(4, new MonsterSpawnInfo("Red Hood", 1,1,0,new MonsterSpawnInfo("Brigand",2,3,-1)));
		addEncounter(4, new MonsterSpawnInfo("Genasi Rogue", 1,1,1,new MonsterSpawnInfo("Genasi Goon", 2,3,0)));
		addEncounter(4, new MonsterSpawnInfo("Vampire Bat", 5,6,-1));
		addEncounter(4, new MonsterSpawnInfo("Black Widow", 4,5,-1));
		addEncounter(4, new MonsterSpawnInfo("Pharaoh", 1,2,0,new MonsterSpawnInfo("Mummy", 2,3)));

		//level 6
		addEncounter(5, new MonsterSpawnInfo("Blue Ooze", 1,1,10));
		addEncounter(5, new MonsterSpawnInfo("Genie", 1,1));
		addEncounter(5, new MonsterSpawnInfo("Brown Minotaur", 2,3,0,new MonsterSpawnInfo("Gray Minotaur",1,1,1)));
		addEncounter(5, new MonsterSpawnInfo("Ghost", 3,4));
		addEncounter(5, new MonsterSpawnInfo("Cobra", 3,4,0));

		//level 7
		addEncounter(6, new MonsterSpawnInfo("Fire Golem", 1,1,4, new MonsterSpawnInfo("Stone Golem",2,2,1)));
		addEncounter(6, new MonsterSpawnInfo("Necromancer", 1,1,4, new MonsterSpawnInfo("Skeleton",3,3,0)));

		//level 8
		addEncounter(7, new MonsterSpawnInfo("Green Ooze", 2,3,1));
		addEncounter(7, new MonsterSpawnInfo("Animated Tree", 1,1,4));
		addEncounter(7, new MonsterSpawnInfo("Pollywog Shaman", 1,1,0,new MonsterSpawnInfo("Pollywog Mama",1,1,0,new MonsterSpawnInfo("Pollywog Fighter",2,2))));
		addEncounter(7, new MonsterSpawnInfo("Water Droplet", 5,6,1));
		addEncounter(7, new MonsterSpawnInfo("Zombie", 4,5,1));

		//level 9
		addEncounter(8, new MonsterSpawnInfo("Mimic", 1,1));
		addEncounter(8, new MonsterSpawnInfo("Fire Droplet", 5,6,1));
		addEncounter(8, new MonsterSpawnInfo("Dark Ghost", 1,1,1));
		addEncounter(8, new MonsterSpawnInfo("Witch", 1,1,0,new MonsterSpawnInfo("Blue Witch", 1,1,0)));
		addEncounter(8, new MonsterSpawnInfo("Beholder", 1,1,1, new MonsterSpawnInfo("Eyeball Swarm",3,4,0)));

		//level 10
		addEncounter(9, new MonsterSpawnInfo("Undead Lord", 1,1,6,new MonsterSpawnInfo("Grim Reaper",1,1,6,new MonsterSpawnInfo("Skeleton Warrior",1,1,2,new MonsterSpawnInfo("Skeleton Archer",1,1,2)))));
	}

	/// <summary>
	/// Built on first access and reused afterward, so the table is constructed only once.
	/// </summary>
	public static WanderingMonsters Instance {
		get {
			if (_instance == null) {
				_instance = new WanderingMonsters();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The list for a key is created on its first use. Later calls for the same key append to that
	/// list.
	/// </summary>
	private void addEncounter(int level,MonsterSpawnInfo spawnInfo) {
		List<MonsterSpawnInfo> list;
		if (!encounters.TryGetValue(level, out list)) {
			list = new List<MonsterSpawnInfo>();
			encounters.Add(level, list);
		}
		list.Add(spawnInfo);
	}

	/// <summary>
	/// Returns a new list, so a caller can remove or shuffle entries without changing the shared
	/// table. A floor with no entries, such as 10, yields an empty list, so callers must handle
	/// zero candidates.
	/// </summary>
	public List<MonsterSpawnInfo> GetEncountersForLevel(int level) {
		if (encounters.ContainsKey(level)) {
			List<MonsterSpawnInfo> original;
			if (encounters.TryGetValue(level, out original)) {
				return new List<MonsterSpawnInfo>(original);
			}
		}
		return new List<MonsterSpawnInfo>();
	}

	/// <summary>
	/// Builds a new object on each call, so callers never share one instance.
	/// </summary>
	public MonsterSpawnInfo getEnder() {
		return new MonsterSpawnInfo("Card Crusader",1,1);
	}

	public List<Encounter> SpawnMonstersFromInfo(MonsterSpawnInfo msi) {
		List<Encounter> retVal = new List<Encounter>();
		// Unity's integer Random.Range excludes its upper bound, so the +1 makes Max reachable.
		// Min 4 and Max 5 give either 4 or 5 monsters, and Min 1 and Max 1 always give 1.
		int toCreate = UnityEngine.Random.Range(msi.Min,msi.Max + 1);
		for (int i=0; i<toCreate; i++) {
			Encounter spawned = new Encounter(msi.Name, new Vector2Int(0,0));
			// CurrentFloor 2 with modifier -1 gives level 2. Floor 0 with modifier -1 gives 0,
			// which the next check raises to 1.
			spawned.level = GameManager.Instance.CurrentGameState.CurrentFloor + msi.LevelModifier + 1;
			if (spawned.level < 1) {
				spawned.level = 1;
			}
			retVal.Add(spawned);
		}
		// Recursion spawns the pet group with its own count and modifier and appends it after the
		// leader group. A chain of nested pets flattens into one list, with the outermost group
		// first.
		if (msi.Pet != null) {
			retVal.AddRange(SpawnMonstersFromInfo(msi.Pet));
		}
		
		return retVal;
	}
}
