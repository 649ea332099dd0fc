/*
 * Base class for card actions. Subclasses implement Execute and GetDescription and call these
 * helpers to apply class bonuses to damage, block and healing and to fill description templates.
 * The bonuses read the Player's current class, and for Vikings the current missing health, so both
 * values and text are computed at call time.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

[Serializable()]
public abstract class PlayerAction {

    /// <summary>
    /// Selects which damage bonus applies; subclasses set it in their constructors.
    /// </summary>
    public DamageType damageType;

    // returns a result message
    public abstract string Execute(CreatureCard target);

    // returns the description that appears on the normal cards
    public abstract string GetDescription();

    public PlayerAction() {
    }

    // convert per class
    public int modifyDamageType(int originalDamage) {
        if(Player.GetInstance().characterClass == CharacterClass.Viking && damageType == DamageType.physical) {
            // vikings do up to 175% damage with physical attacks
            double percentMissingHealth = Player.GetInstance().getPercentMissingHealth();
            // Example: 40% missing health gives 1 + 0.75*0.4 = 1.3, so 10 damage becomes 13.
            // Math.Round rounds halves to even, so 2.5 becomes 2.
            double damageModifier = 1 + .75f * percentMissingHealth;
            return (int) Math.Round(originalDamage * damageModifier);
        } else if (Player.GetInstance().characterClass == CharacterClass.Sorcerer && damageType == DamageType.magic){
            // sorcerers do 80% more magic damage
            return (int) Math.Round(originalDamage * 1.8);
        }
        return originalDamage;
    }

    /// <summary>
    /// Follows the same rules as modifyDamageType, but is static and takes the damage type as a
    /// parameter instead of reading the field.
    /// </summary>
    public static int GetModifiedDamage(int originalDamage, DamageType damageType){
        if(Player.GetInstance().characterClass == CharacterClass.Viking && damageType == DamageType.physical) {
            // vikings do up to 175% damage with physical attacks
            double percentMissingHealth = Player.GetInstance().getPercentMissingHealth();
            double damageModifier = 1 + .75f * percentMissingHealth;
            return (int) Math.Round(originalDamage * damageModifier);
        } else if (Player.GetInstance().characterClass == CharacterClass.Sorcerer && damageType == DamageType.magic){
            // sorcerers do 80% more magic damage
            return (int) Math.Round(originalDamage * 1.8);
        }
        return originalDamage;
    }

    public string getModifiedDmgRangeDescription(int originalDamage) {
        if(Player.GetInstance().characterClass == CharacterClass.Viking && damageType == DamageType.physical) {
            // vikings do up to 175% damage with physical attacks
            double damageRangeLast = Math.Round(originalDamage * 1.75);
            // Example: base 8 at 50% missing health gives "8-14 (current: 11)", since 8*1.375 =
            // 11.
            return originalDamage + "-" + damageRangeLast + " (current: " + modifyDamageType(originalDamage) + ")";
        }
        // Every other case, including Sorcerer magic, shows only the modified number.
        return string.Empty + modifyDamageType(originalDamage);
    }

    // convert per class
    public int modifyBlock(int originalBlock) {
        // crusaders get 30% extra block
        if(Player.GetInstance().characterClass == CharacterClass.Crusader) {
            // Example: 10 block becomes 13.
            return (int) Math.Round(originalBlock * 1.3);
        }
        return originalBlock;
    }

    // convert per class
    public int modifyHeal(int originalHeal) {
        // Bishop gets 60% extra healing
        if(Player.GetInstance().characterClass == CharacterClass.Bishop) {
            // Example: a heal of 10 becomes 16, and a heal of 5 becomes 8.
            return (int) Math.Round(originalHeal * 1.6);
        }
        return originalHeal;
    }

    /// <summary>
    /// Fills placeholders in a template. {cards} becomes the original deck size, {N} becomes a
    /// damage range from getModifiedDmgRangeDescription, and {poison:N} becomes
    /// Player.modifyPoisonAmount(N).
    /// </summary>
    protected string formatDescription(string description) {

        // replace {cards}
        string newDescription = Regex.Replace(description, @"{cards}", string.Empty + 
            Player.GetInstance().deck.originalCards.Count);
        
        string dmgRangePattern = @"\{(\d+)\}";
        // This runs on the text after {cards} has been replaced. The digits inside the braces are
        // parsed as the base damage.
        Match dmgMatch = Regex.Match(newDescription, dmgRangePattern);
        if(dmgMatch.Success){
            
            int originalDamage = int.Parse(dmgMatch.Groups[1].Value);
            string damageRange = getModifiedDmgRangeDescription(originalDamage);
            newDescription = Regex.Replace(newDescription, dmgRangePattern, damageRange);
        }
    

        // replace poison
        string poisonPattern = @"\{poison:(\d+)\}";
        Match poisonMatch = Regex.Match(newDescription, poisonPattern);
        if(poisonMatch.Success){
            
            int originalPoison = int.Parse(poisonMatch.Groups[1].Value);
            // Poison scaling is delegated to Player rather than to the per-class helpers in this
            // class.
            string modifiedPoisonString = string.Empty + Player.modifyPoisonAmount(originalPoison);
            newDescription = Regex.Replace(newDescription, poisonPattern, modifiedPoisonString);
        }

        return newDescription;
    }

}
