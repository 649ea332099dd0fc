/// <summary>
/// None is the default for actions that deal no damage. The names are lower case because battle
/// messages print them, e.g. "8 physical damage".
/// </summary>
public enum DamageType { None, physical, magic }
