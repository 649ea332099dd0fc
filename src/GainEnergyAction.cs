/*
 * Grants the player energy through CardManager. It uses either a fixed amount or, when that amount
 * is zero, half of the player's maximum energy.
 */
using UnityEngine;

[System.Serializable()]
public class GainEnergyAction : PlayerAction
{
    private int amount;

    public GainEnergyAction(int amount) {
        this.amount = amount;
    }

    public GainEnergyAction() : this(0) {
    }

    /// <summary>
    /// The value is read on every use, so the default follows the current maxEnergy. With maxEnergy
    /// 7, integer division gives 3. An explicit 0 behaves like the parameterless constructor.
    /// </summary>
    private int Amount {
        get{
            // Default to half of max if not specified
            if (amount == 0) {
                return Player.GetInstance().maxEnergy / 2;
            } else {
                return this.amount;
            }
        }
    }

    public override string Execute(CreatureCard target) {
        CardManager.Instance.GainEnergy(Amount);
        return "You gained " + Amount + " energy.";
    }

    public override string GetDescription(){
        return "Gain " + Amount + " energy";
    }
}
