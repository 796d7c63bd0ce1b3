// Stand-in for UnityEngine.Screen: a portrait 1080x1920 screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }
}
