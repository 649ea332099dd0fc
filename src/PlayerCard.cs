/*
 * Models a playable card and three card actions whose amount comes from a delegate evaluated when
 * the card is played. Each action's Execute calls its delegate, optionally passes the result
 * through modifyDamageType, and applies it through CardManager.Instance. PlayerCard holds the
 * costs, flags and action, and energyCost works out the playable cost from a temporary override,
 * the all-energy flag or the Nomad bow discount. Copy builds a fresh card field by field, cloning
 * the scene object and any GrowingWeapon action while sharing other actions.
 */
using System;
using UnityEngine;

[Serializable]
public class VariableAOEAttack : PlayerAction
{
	public VariableAOEAttack(string description, DamageType type, GetDamageAmount getDamageAmount)
	{
		this.getDamageAmount = getDamageAmount;
		this.description = description;
		damageType = type;
	}

	public delegate int GetDamageAmount();

	public override string Execute(CreatureCard target)
	{
		// The delegate runs at play time, so the amount reflects current game state, and a
		// delegate with side effects (such as spending block) repeats them on every Execute.
		var damage = getDamageAmount();

		// This field defaults to false, so delegates that already include bonuses are not modified
		// a second time.
		if (classBonusesApply)
		{
			damage = modifyDamageType(damage);
		}

		// Every creature in CardManager's list takes the same amount, and the target argument is
		// not used.
		foreach (var card in CardManager.Instance.creatureCards)
		{
			CardManager.Instance.DealDamageToCreature(card, damage);
		}

		return "You did " + damage + " " + damageType.ToString() + " damage";
	}

	public override string GetDescription()
	{
		return formatDescription(description);
	}

	private GetDamageAmount getDamageAmount;
	public string description;
	public bool classBonusesApply;
}

[Serializable]
public class VariablePlayerAttack : PlayerAction
{
	public VariablePlayerAttack(string description, DamageType type, GetDamageAmount getDamageAmount)
	{
		this.getDamageAmount = getDamageAmount;
		this.description = description;
		damageType = type;
		classBonusesApply = false;
	}

	public delegate int GetDamageAmount();

	public override string Execute(CreatureCard target)
	{
		var damage = getDamageAmount();

		if (classBonusesApply)
		{
			damage = modifyDamageType(damage);
		}

		CardManager.Instance.DealDamageToCreature(target, damage);
		return "You did " + damage + " " + damageType.ToString() + " damage.";
	}

	public override string GetDescription()
	{
		return formatDescription(description);
	}

	private GetDamageAmount getDamageAmount;
	public string description;
	public bool classBonusesApply;
}

[Serializable]
public class VariablePlayerDefend : PlayerAction
{
	public VariablePlayerDefend(string description, GetAmount getAmount)
	{
		this.getAmount = getAmount;
		this.description = description;
	}

	public delegate int GetAmount();

	public override string Execute(CreatureCard target)
	{
		var amount = getAmount();
		CardManager.Instance.IncreaseDefense(amount);
		return "You gained " + amount + " block.";
	}

	public override string GetDescription()
	{
		return formatDescription(description);
	}

	private GetAmount getAmount;
	private string description;
}

[Serializable]
public class PlayerCard {

	[NonSerialized]
	public GameObject obj = null;
	public string name;
	public string description;
	public int shopCost;
	public PlayerAction action;
	public int _energyCost;
	public int tempEnergyCost;
	public bool usesAllEnergy;
	public int healthCost = 0;
	public string prefab;
	public string buyableTileName;
	public bool untargeted;
	public bool isBow;
	public bool consumable;
	public bool exhaust;
	public PlayerCard leavesBehindCard;
	public string audioClip;

	public PlayerCard(string name, int shopCost, string prefab, string buyableTileName, int energyCount, PlayerAction action = null)
	{
		this.name = name;
		this.shopCost = shopCost;
		this.prefab = prefab;
		this.buyableTileName = buyableTileName;
		this._energyCost = energyCount;
		this.action = action;
		obj = null;
		untargeted = false;
		consumable = false;
		exhaust = false;
		audioClip = string.Empty;
		isBow = false;
		// -1 means there is no temporary cost; energyCost treats any other value as an override.
		tempEnergyCost = -1;
		usesAllEnergy = false;
	}

	public int energyCost
	{
		get
		{
			// A temporary cost is checked first, so it also takes precedence over usesAllEnergy
			// and the Nomad bow discount.
			if (tempEnergyCost != -1)
			{
				// The override can only lower the cost: a temporary 0 on a base of 2 gives 0, and
				// a temporary 3 on a base of 2 gives 2.
				return tempEnergyCost < _energyCost ? tempEnergyCost : _energyCost;
			}

			if (usesAllEnergy)
			{
				return getEffectivePlayerEnergy();
			} 
			else if (isBow && Player.isInitialized() && Player.GetInstance().characterClass == CharacterClass.Nomad)
			{
				// A Nomad pays one less for bows, so Long Bow's 3 becomes 2.
				return _energyCost - 1;
			}

			return _energyCost;
		}
	}

	public string EnergyCostStr
	{
		get
		{
			if (usesAllEnergy)
			{
				return "X";
			}

			return "" + energyCost;
		}
	}

	public PlayerCard Copy()
	{
		// The constructor resets tempEnergyCost to -1, so a temporary discount is not carried into
		// the copy.
		var card = new PlayerCard(name, shopCost, prefab, buyableTileName, _energyCost, action);
		if (obj != null)
		{
			card.obj = UnityEngine.Object.Instantiate(obj);
		}

		// A GrowingWeapon action gets its own copy per card, while every other action object is
		// shared between the original and the copy.
		if (action is GrowingWeapon)
		{
			card.action = ((GrowingWeapon)action).Copy();
		}

		card.consumable = consumable;
		card.description = description;
		card._energyCost = _energyCost;
		card.exhaust = exhaust;
		card.healthCost = healthCost;
		card.leavesBehindCard = leavesBehindCard;
		card.name = name;
		card.prefab = prefab;
		card.untargeted = untargeted;
		card.audioClip = audioClip;
		card.isBow = isBow;
		card.usesAllEnergy = usesAllEnergy;

		return card;
	}

	public override bool Equals(object obj)
	{
		// Cards compare equal by name alone, so List.Remove in PlayerCards removes the first card
		// with a matching name, whichever object it is.
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}

		var card = (PlayerCard)obj;

		return card.name == name;
	}

	public string GetDescription()
	{
		var sb = new System.Text.StringBuilder();

		// An explicit description wins; otherwise the text comes from the action, which must then
		// be non-null.
		if (description != null)
		{
			sb.Append(description);
		}
		else
		{
			sb.Append(action.GetDescription());
		}

		sb.Append(". ");

		if (exhaust)
		{
			sb.Append("Exhaust. ");
		}

		if (consumable)
		{
			sb.Append("Consumable. ");
		}

		if (healthCost > 0)
		{
			sb.Append("Costs ").Append(healthCost).Append(" health. ");
		}

		if (leavesBehindCard != null)
		{
			// This last part gets no trailing period, giving text such as "... Leaves behind a
			// wound".
			sb.Append("Leaves behind a ").Append(leavesBehindCard.name.ToLower());
		}

		return sb.ToString();
	}

	public GameObject GetHealthCostText()
	{
		// Takes the card object's second child and searches only its direct children for the tag,
		// returning null when none matches.
		Transform children = obj.transform.GetChild(1);
		foreach (Transform child in children)
		{
			if (child.gameObject.tag == "HealthCostText")
			{
				return child.gameObject;
			}
		}

		return null;
	}

	public static int getEffectivePlayerEnergy()
	{
		// Returns 0 when no player is initialized, so X-cost cards read as 0 outside a run.
		if (Player.isInitialized())
		{
			return Player.GetInstance().getEnergyLeft();
		}

		return 0;
	}
}
