// Stand-in for Unity's SleepTimeout (Unity is not rebuilt).
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
