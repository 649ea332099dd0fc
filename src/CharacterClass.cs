/// <summary>
/// The playable classes. The order is stored as a number by PastRun and the score board, so new
/// classes go at the end.
/// </summary>
public enum CharacterClass { Crusader, Viking, Sorcerer, Bishop, Soothsayer, Hoodlum, Nomad, Royal }
