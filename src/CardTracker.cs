/// <summary>
/// Counts the cards played in the current turn. CardManager counts a card before its action runs
/// and sets the count back to 0 at the start of each player turn.
/// </summary>
public class CardTracker
{
    private static CardTracker instance;

    public int cardsPlayedThisTurn;

    public static CardTracker Instance()
    {
        if (instance == null)
        {
            instance = new CardTracker();
        }
        return instance;
    }
}
