using UnityEngine;

public enum CreatureAnimationType { None, Shake, Swirl, Bump }

// abstract class is like an interface, but one which can
// define shared behavior
// subclasses must define all the abstract methods
// other behaviors will be inherited
public abstract class CreatureAction
{
	public string name;
	/// <summary>
	/// The sound is named by a string; most subclasses pass a fixed one.
	/// </summary>
	public string audioClip;

	// Execute, GetInfo, and GetAnimationType are "abstract", meaning that all the
	// subclasses will need to define them
	public abstract string Execute(CreatureCard creature);
	public abstract string GetInfo();

	// to access which animation to display
	public abstract CreatureAnimationType GetAnimationType();

	public CreatureAction(string name, string audioClip)
	{
		this.name = name;
		this.audioClip = audioClip;
	}
}
