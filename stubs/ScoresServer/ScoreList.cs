// Part of the stand-in for the game's high-score server (see Program.cs).
using System.Collections.Generic;

public class ScoreList
{
    public List<ScoreRow> scores = new List<ScoreRow>();
}
