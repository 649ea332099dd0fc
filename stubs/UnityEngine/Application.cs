// Stand-in for Unity's UnityEngine.Application: where the game keeps its files.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // GAME_DATA_PATH chooses the folder (read on each access), so tests and runs keep apart.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CardGame");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
