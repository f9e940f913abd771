// Stand-in for Unity's Animator (Unity is not rebuilt): no animation plays.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }
}
