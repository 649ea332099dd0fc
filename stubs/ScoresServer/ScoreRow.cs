// Part of the stand-in for the game's high-score server (see Program.cs).

public class ScoreRow
{
    public string name;
    public int score;
    public int characterClass;
    public int avatar;
    public int didWin;
}
