/*
 * Holds no state or behavior; its constructor is empty.
 */
using UnityEngine;

[System.Serializable]
public class BuffManager
{
	public BuffManager()
	{

	}
}
