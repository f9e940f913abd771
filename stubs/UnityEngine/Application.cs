// Stand-in for Unity's Application (Unity is not rebuilt): the scene switches at the end of the frame.
namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name)
        {
            if (Engine.scenes.ContainsKey(name))
                Engine.pendingScene = name;
            else
                Debug.LogError("Scene " + name + " is not in the build; the scene stays");
        }
    }
}
