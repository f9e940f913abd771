// Stand-in for Unity's Rigidbody (Unity is not rebuilt): the physics engine is not here.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }
}
