// Stand-in for Unity's Behaviour (Unity is not rebuilt).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            // Disabling sends no OnDisable here, unlike Unity.
            set
            {
                on = value;
                Toggled();
            }
        }

        public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }

        internal virtual void Toggled()
        {
        }
    }
}
