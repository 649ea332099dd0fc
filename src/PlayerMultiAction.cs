/*
 * Combines several actions into one card. It runs each action in order on the same target and
 * joins their messages with newlines.
 */
using System.Collections.Generic;
using System;

[Serializable()]
public class PlayerMultiAction : PlayerAction {
    List<PlayerAction> actions;

    public string overrideDescription;

    public PlayerMultiAction(params PlayerAction[] actions) {
        this.actions = new List<PlayerAction>();
        foreach(PlayerAction action in actions) {
            this.actions.Add(action);
            // The last child whose type is not None decides this action's damage type, which
            // formatted descriptions then use for bonuses.
            if(action.damageType != DamageType.None){
                damageType = action.damageType;
            }
        }
    }
    
    public override string Execute(CreatureCard target) {
        string message = string.Empty;
        foreach(PlayerAction action in actions) {
            message += action.Execute(target) + "\n";
        }
        // Removes the trailing newline. With no children, the message is empty and Substring
        // throws.
        message = message.Substring(0, message.Length - 1);
        return message;
    }

    public override string GetDescription() {

        if(overrideDescription != null){
            return this.formatDescription(overrideDescription);
        }

        // Without an override, only exactly two children get a combined description.
        if(actions.Count == 2){
            return actions[0].GetDescription() + " and " + actions[1].GetDescription().ToLower();
        }

        return "undefined";
    }

}
