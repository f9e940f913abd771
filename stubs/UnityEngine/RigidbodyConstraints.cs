// Stand-in for Unity's RigidbodyConstraints (Unity is not rebuilt).
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14
    }
}
