// Stand-in for Unity's Camera (Unity is not rebuilt): nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
                return go ? go.GetComponent<Camera>() : null;
            }
        }
    }
}
