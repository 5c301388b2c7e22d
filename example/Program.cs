// The start: runs the scene of Scene.cs as the engine would, one typed command a line.
// Usage: dotnet run -- [--seed N] [--prefs FILE]
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefs = "playerprefs.txt";
            for (int i = 0; i < args.Length; i += 2)
            {
                if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out int seed))
                    UnityEngine.Random.InitState(seed);
                else if (args[i] == "--prefs" && i + 1 < args.Length)
                    prefs = args[i + 1];
                else
                {
                    Console.WriteLine("usage: [--seed N] [--prefs FILE]");
                    return 2;
                }
            }
            PlayerPrefs.Load(prefs);
            var scene = new Scene();
            Console.Write(scene.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (!scene.Command(line))
                {
                    Console.WriteLine(Scene.Usage);
                    continue;
                }
                scene.Run(3f);
                Console.Write(scene.Screen());
            }
            // The engine saves the prefs on quit.
            PlayerPrefs.Save();
            Console.WriteLine("saved to " + prefs + "; bye");
            return 0;
        }
    }
}
