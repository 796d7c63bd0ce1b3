// Stand-in for UnityEngine.Input and KeyCode: keys that the host presses.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly Dictionary<KeyCode, int> DownFrames = new Dictionary<KeyCode, int>();

        // A new start of the program counts frames from zero again, with no key pressed.
        static Input() => EngineLoop.Resetting += DownFrames.Clear;

        public static bool GetKeyDown(KeyCode key) => DownFrames.TryGetValue(key, out var frame) && frame == Time.frameCount;

        // The host's, not Unity's: presses the key so that GetKeyDown(key) is true during the next frame only.
        public static void PressKey(KeyCode key) => DownFrames[key] = Time.frameCount + 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
