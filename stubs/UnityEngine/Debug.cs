// Stand-in for the Unity engine's UnityEngine.Debug: the engine is not to be had outside Unity.
// Only the members that IxtaBex.Debuger calls; Log writes to standard output, the others to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        /// <summary>
        /// Unity shows this in its Console as a warning; this stub only writes it to standard
        /// error.
        /// </summary>
        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
