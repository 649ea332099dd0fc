/*
 * Keeps encounter and tile counts in one shared serializable object reached through static
 * methods; ResetInstance clears it so the next GetInstance builds a fresh zeroed one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Tracker
{
    public int Encounters = 0;
    public int TilesWalked = 0;

    private static Tracker Instance;

    public Tracker() // constructor
    {
        Encounters = 0;
        TilesWalked = 0;
    }

    public static Tracker GetInstance()
    {
        if (Instance == null)
        {
            Instance = new Tracker();
        }

        return Instance;
    }

    public static void SetInstance(Tracker tracker)
    {
        // Accepts null, which has the same effect as ResetInstance.
        Instance = tracker;
    }

    public static void ResetInstance()
    {
        Instance = null;
    }

    public void IncrementTilesWalked()
    {
        TilesWalked++;
    }

    public void IncrementEncountersDefeated()
    {
        Encounters++;
    }
}
