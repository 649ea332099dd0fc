/*
 * Multiplies the magnitude of every effect with a given name on every creature. It plays an
 * animation once for each creature that had at least one match and counts those creatures for the
 * message.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MultiplyEffect : PlayerAction {
    String targetEffect;
    int multiplicationFactor;

    public MultiplyEffect(string targetEffect, int multiplicationFactor){
        this.targetEffect = targetEffect;
        this.multiplicationFactor = multiplicationFactor;
    }

    public override string Execute(CreatureCard target) {
        int enemiesWithEffectCount = 0;
        foreach(CreatureCard card in CardManager.Instance.creatureCards){
            bool creatureHadEffect = false;
            foreach(Effect e in card.currentEffects){
                if(e.name == this.targetEffect){
                    // If a creature has several effects with the same name, each of them is
                    // multiplied. With a factor of 2, magnitude 4 becomes 8.
                    e.magnitude *= multiplicationFactor;
                    creatureHadEffect = true;
                }
            }
            if(creatureHadEffect){
                CardManager.Instance.PlayAnimation("Plague", card);
                enemiesWithEffectCount ++;
            }            
        }
        return "You doubled " + targetEffect + " on " + enemiesWithEffectCount + " enemies!";
    }

    public override string GetDescription() {
        return "Doubles the amount of poison on all enemies";
    }
}
