/// <summary>
/// A chest's contents: gold, and the names of two library cards to choose from. Both names are
/// drawn separately, so they may be the same card.
/// </summary>
public class Treasure
{
    public int goldPieces;
    public string[] cards;

    public Treasure(int goldPieces)
    {
        this.goldPieces = goldPieces;
        cards = new string[] { Player.GetInstance().deck.GetRandomUnlockableCard(), Player.GetInstance().deck.GetRandomUnlockableCard() };
    }
}
