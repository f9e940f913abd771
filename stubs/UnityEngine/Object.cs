// Stand-in for Unity's UnityEngine.Object (Unity is not rebuilt).
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object counts as false, as in Unity.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static void Destroy(Object o)
        {
            // Destroy acts at once and sends no OnDestroy. Unity defers it to the frame's end and
            // sends OnDestroy.
            o.destroyed = true;
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.transform.parent = null;
            Engine.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.keep = true;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
