// Stand-in for Unity's AudioListener (Unity is not rebuilt): there is no sound device.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}
