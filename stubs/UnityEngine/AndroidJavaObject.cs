// Stand-in for Unity's Android bridge: this is the phone. Calls on the activity and the toast
// are played here; a toast's show writes its text to the log.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.args = args;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
                ((AndroidJavaRunnable)args[0])();
            else if (methodName == "show")
                Debug.Log("Toast: " + ((AndroidJavaObject)this.args[1]).args[0]);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(methodName);
        }

        // makeText(context, text, duration) makes a toast that keeps its arguments.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
        }
    }
}
