// Stand-in for Unity's MonoBehaviour (Unity is not rebuilt): messages are found by name, and
// Invoke, InvokeRepeating and coroutines run on the engine's scaled time.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Step(this, (IEnumerator)Send(methodName));
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && !live && this)
            {
                live = true;
                Send("OnEnable");
            }
        }

        internal override void Toggled()
        {
            if (!enabled)
                live = false;
            else if (awoken && gameObject.activeInHierarchy)
                Wake();
        }

        // Calls the method with no parameters of that name, public or not; an exception is logged.
        internal object Send(string message)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                return m == null ? null : m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
