// Stand-in for Unity's UnityEngine.Time: every EngineLoop.Step is one frame of 0.02 s,
// scaled by timeScale for time and deltaTime (with timeScale 0 scaled time stands still).
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, unscaledNow;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get { return (float)now; } }
        public static float unscaledTime { get { return (float)unscaledNow; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        internal static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = 0.02f * timeScale;
            unscaledDeltaTime = 0.02f;
            now += 0.02 * timeScale;
            unscaledNow += 0.02;
        }

        internal static void Reset()
        {
            now = unscaledNow = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }
}
