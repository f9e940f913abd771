// Stand-in for the iTween tweening asset: MoveTo and RotateTo move and turn an object to the given
// x, y, z over "time" seconds after "delay", with the "easetype" (linear or easeOutExpo).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo }

    bool rotate, begun;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType easeType;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    // A new tween replaces the one of the same kind that still runs on the object.
    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t.rotate == rotate))
            Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.to = new Vector3(Value(args, "x"), Value(args, "y"), Value(args, "z"));
        tween.time = Value(args, "time");
        tween.delay = Value(args, "delay");
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
    }

    static float Value(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        if (!begun)
        {
            begun = true;
            from = rotate ? transform.eulerAngles : transform.position;
        }
        float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
        float eased = easeType == EaseType.linear || t >= 1 ? t : 1 - (float)Math.Pow(2, -10 * t);
        Vector3 now = from + (to - from) * eased;
        if (rotate)
            transform.eulerAngles = now;
        else
            transform.position = now;
        if (t >= 1)
            Destroy(this);
    }
}
