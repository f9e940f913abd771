// Stand-in for Unity's Screen (Unity is not rebuilt).
namespace UnityEngine
{
    public static class Screen
    {
        public static int sleepTimeout;
    }
}
