// Stand-in for Unity's Time (Unity is not rebuilt): timeScale scales each fixed frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static double time;

        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }
}
