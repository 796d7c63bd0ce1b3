/*
 * Runs a console-driven session of the game. It builds the scene once, then reads one command per
 * line and sends it on as a time advance, a button click, a key press, a drag or a quit. After
 * each command it runs the engine for 0.1 seconds and prints the pages that are shown. The quit
 * flag is set by the engine's quitting event and ends the loop, and so does the end of input. An
 * exception in a handler is logged and reading goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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
            // Application.Quit only raises this event, so a "quit" command is seen here after the
            // following 0.1 second run.
            Application.quitting += () => quit = true;
            Scene.Build();
            Console.WriteLine("Space shooter started. Lines: click <object path>, key <KeyCode>, drag <dx> <dy>, wait <seconds>, quit");
            PrintPages();
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                // As in the engine, an exception in a handler is logged and the game goes on.
                try
                {
                    switch (parts[0])
                    {
                        // Invariant culture parses "0.5" the same in any locale; a bad number or a
                        // wrong count of words falls through to the unknown-line message.
                        case "wait" when parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                            EngineLoop.Run(seconds);
                            Console.WriteLine($"waited {seconds}s, time {Time.time:0.00}");
                            break;
                        case "click" when parts.Length >= 2:
                            // Substring(6) drops "click " and keeps spaces inside the path, so
                            // "click Canvas/Home Page" gives "Canvas/Home Page".
                            var path = line.Trim().Substring(6).Trim();
                            // GameObject.Find returns only active objects, so a hidden button is
                            // reported as missing.
                            var button = GameObject.Find(path)?.GetComponent<Button>();
                            if (button == null) Console.WriteLine("no active button at " + path);
                            else button.OnPointerClick(new PointerEventData(null));
                            break;
                        case "key" when parts.Length == 2 && Enum.TryParse<KeyCode>(parts[1], out var key):
                            Input.PressKey(key);
                            break;
                        case "drag" when parts.Length == 3 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var dx)
                                                          && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var dy):
                            var drag = new PointerEventData(null) { delta = new Vector2(dx, dy) };
                            // The drag goes to every active component that handles drags, not only
                            // one under a pointer.
                            foreach (var handler in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().OfType<IDragHandler>()) handler.OnDrag(drag);
                            break;
                        case "quit":
                            Application.Quit();
                            break;
                        default:
                            Console.WriteLine("unknown line: " + line);
                            break;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                // Every line, even an unknown or failing one, advances the engine by 0.1 seconds
                // before the pages are printed.
                EngineLoop.Run(0.1f);
                if (quit) break;
                PrintPages();
            }
            Console.WriteLine("bye");
            return 0;
        }

        private static void PrintPages()
        {
            Console.WriteLine("pages: " + string.Join(", ", Scene.ActivePages()));
        }
    }
}
