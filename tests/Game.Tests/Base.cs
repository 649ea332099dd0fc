using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestBase
{
    protected readonly string dataPath;

    protected TestBase()
    {
        dataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        EngineLoop.Reset();
        Player.SetInstance(null);
        Tracker.ResetInstance();
        CardManager.Instance = null;
        GameManager.isTutorial = false;
        PlayerCharacterController.isMenuShowing = false;
        Input.mouseButtons = new bool[3];
        Input.mousePosition = Vector3.zero;
    }
}
