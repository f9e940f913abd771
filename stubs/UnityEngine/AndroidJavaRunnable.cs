// Stand-in for Unity's Android bridge: code posted to the phone's UI thread.
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
