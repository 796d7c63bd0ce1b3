// Stand-in for UnityEngine.Time, advanced by EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        private static float _deltaTime;
        internal static bool inFixedStep;

        /// <summary>
        /// Inside FixedUpdate Unity gives fixedTime here; this stub keeps giving the frame's time.
        /// </summary>
        public static float time { get; private set; }
        public static float deltaTime => inFixedStep ? fixedDeltaTime : _deltaTime;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            _deltaTime = dt * timeScale;
            time += _deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = unscaledTime = unscaledDeltaTime = _deltaTime = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
