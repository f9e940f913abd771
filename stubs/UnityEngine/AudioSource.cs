// Stand-in for Unity's AudioSource (Unity is not rebuilt): there is no sound device, so a source
// only says whether it plays.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
