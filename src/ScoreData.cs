/*
 * Serializable array of name-and-score rows for a score list.
 */
using System;

[Serializable]
public class ScoreData
{
  public ScoreDataRow[] scores;
}

[Serializable]
public class ScoreDataRow
{
  public string name;
  public int score;
}
