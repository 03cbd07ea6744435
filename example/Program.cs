/*
 * Runs Debuger the way a game script would, then prints its kept history and the saved log file so
 * the two can be compared.
 */
using System;
using System.IO;

namespace IxtaBex
{
    // Calls Debuger as a game script would.
    public static class Program
    {
        public static void Main()
        {
            string path = Path.Combine(Path.GetTempPath(), "Debuger.log");
            // Both switches are on, so lines are kept, printed and appended to path, which the
            // last line reads back.
            Debuger.EnableLog(true, true, path);
            Debuger.Log("Game started");
            Debuger.Log("Level loaded", "MainScene");
            Debuger.Log("Player spawned", "MainScene", "Player");
            Debuger.Log("Jumped", "MainScene", "Player", "Update");
            Debuger.LogWarning("Health low");
            Debuger.LogError("Save failed");
            Debuger.DebugShow();
            Console.WriteLine(Debuger.get_uft8("玩家得分：100"));

            Console.WriteLine("GetLogger():");
            foreach (string line in Debuger.GetLogger())
            {
                Console.WriteLine(line);
            }
            Console.WriteLine(path + ":");
            Console.Write(File.ReadAllText(path));
        }
    }
}
