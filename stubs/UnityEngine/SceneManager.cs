// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: records and prints the scene loaded; objects stay.
using System;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in only: the active scene's name, for the host to print.
        public static string activeSceneName = "";

        public static void LoadScene(string sceneName)
        {
            activeSceneName = sceneName;
            Console.WriteLine("[scene] " + sceneName);
        }

        // Done one frame later.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation { doneAtFrame = EngineLoop.frameCount + 1 };
        }
    }
}
