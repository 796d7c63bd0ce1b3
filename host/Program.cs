using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: builds the scene, runs the engine loop and reads typed lines from standard input.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            bool quit = false;
            Application.quitting += () => quit = true;
            Scene.Build();
            Console.WriteLine("Space shooter started. Lines: wait <seconds>, quit");
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                switch (parts[0])
                {
                    case "wait" when parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                        EngineLoop.Run(seconds);
                        Console.WriteLine($"waited {seconds}s, time {Time.time:0.00}");
                        break;
                    case "quit":
                        Application.Quit();
                        break;
                    default:
                        Console.WriteLine("unknown line: " + line);
                        break;
                }
                EngineLoop.Run(0.1f);
            }
            Console.WriteLine("bye");
            return 0;
        }
    }
}
