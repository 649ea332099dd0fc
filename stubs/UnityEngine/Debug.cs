// Stand-in for Unity's UnityEngine.Debug: the console log (errors go to stderr).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("ERROR: " + message);
        }
    }
}
