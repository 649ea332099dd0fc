/*
 * Score rows that add character class, avatar and a win flag, all stored as integers.
 */
using System;

[Serializable]
public class ScoreDataV2
{
  public ScoreDataRowV2[] scores;
}

[Serializable]
public class ScoreDataRowV2
{
	public string name;
	public int score;
	public int characterClass;
	public int avatar;
	public int didWin;
}
