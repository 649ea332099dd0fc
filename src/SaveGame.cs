/*
 * Serializable snapshot of floors, current floor, player and tracker; the constructor sets only
 * the first two.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveGame
{
	public List<Floor> Floors;
	public int CurrentFloor;
	public Player PlayerState;
	public Tracker TrackerState;
	public SaveGame(List<Floor> allFloors, int currentFloor)
	{
		Floors = allFloors;
		CurrentFloor = currentFloor;
	}
}
