/// <summary>
/// Creature action that replaces a random card of the player with a given PlayerCard through
/// CardManager and reports the change. The same PlayerCard object is passed in on every use.
/// </summary>
public class TransmuteCardAttack : CreatureAction
{
    private PlayerCard newCard;

    public TransmuteCardAttack(string name, PlayerCard newCard) : base(name, "Transmute")
    {
        this.newCard = newCard;
    }
    public override string Execute(CreatureCard creature)
    {
        // The text that ReplaceRandomPlayerCard returns is used as the name of the card that was
        // replaced.
        return "It transmuted your " + CardManager.Instance.ReplaceRandomPlayerCard(newCard) + " to a " + newCard.name + "!";
    }

    public override string GetInfo()
    {
        return name + ": Turns a piece of your equipment into a " + newCard.name;
    }

    public override CreatureAnimationType GetAnimationType()
    {
        return CreatureAnimationType.Swirl;
    }
}
