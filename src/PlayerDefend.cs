/*
 * Adds block to the player through CardManager, scaled by the Crusader bonus. The description
 * computes the same scaled value, so the card text matches what Execute grants.
 */
using System;
using UnityEngine;

[Serializable()]
public class PlayerDefend : PlayerAction {
    int amount;

    public PlayerDefend(int amount) {
        this.amount = amount;
    }

    public override string Execute(CreatureCard target) {
        int modifiedBlock = modifyBlock(amount);
        CardManager.Instance.IncreaseDefense(modifiedBlock);
        return "You gained " + modifiedBlock + " block.";
    }

    public override string GetDescription() {
        int modifiedBlock = modifyBlock(amount);
        return "Increases your block by " + modifiedBlock;
    }
}
