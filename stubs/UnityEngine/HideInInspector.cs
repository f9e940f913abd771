// Stand-in for Unity's HideInInspector (Unity is not rebuilt).
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
