// Unity's part: builds the scenes (Scenes), runs the stand-in engine's frames and hands the
// player's typed clicks to the scripts, one command a line, one frame after each:
//   NAME.MEMBER        calls a public method with no parameters, or prints a field or property
//   NAME.MEMBER=VALUE  sets a public field or property (text, number, bool or enum)
//   wait SECONDS       runs frames for that many seconds
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Public instance and static members are both reachable from the command line; non-public
    /// members are never found.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>
    /// LoadLevel only marks the scene as pending, so the menu exists only after a frame has run.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        Scenes.Kept();
        Application.LoadLevel("Menu");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        line = line.Trim();
        // The number is read with the invariant culture, so "wait 0.5" works in any locale; an
        // unparsable "wait" line falls through to Command.
        if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return;
        }
        try
        {
            // A member that throws comes back wrapped in TargetInvocationException, so its inner
            // exception is logged; Enum.Parse and Convert.ChangeType failures are logged with the
            // line; any other exception ends Main.
            Command(line);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException)
        {
            Debug.LogError(line + ": " + e.Message);
        }
        // A frame follows every command, even one that failed, but not a wait.
        Engine.Frame();
    }

    // An active object goes before an inactive one of the same name.
    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name && o.activeInHierarchy) ?? Engine.objects.Find(o => o.name == name);
    }

    static void Command(string line)
    {
        int dot = line.IndexOf('.'), eq = line.IndexOf('=');
        // With "a=b.c", eq is 1 and dot is 3, so the dot lies in the value and the line is
        // rejected.
        if (dot < 0 || (eq >= 0 && eq < dot))
        {
            Debug.LogError("Unknown command: " + line);
            return;
        }
        string name = line.Substring(0, dot);
        // For "Car.speed=2.5", dot is 3 and eq is 9, so the member is Substring(4, 5) = "speed";
        // the value keeps its own dot.
        string member = eq < 0 ? line.Substring(dot + 1) : line.Substring(dot + 1, eq - dot - 1);
        GameObject go = Find(name);
        if (go == null)
        {
            Debug.LogError("No object named " + name);
            return;
        }
        // The GameObject is tried first, then its components in order; the first target with the
        // member handles the command and returns.
        foreach (object target in go.GetComponents<Component>().Prepend<object>(go))
        {
            Type type = target.GetType();
            FieldInfo field = type.GetField(member, Members);
            PropertyInfo property = type.GetProperty(member, Members);
            if (field == null && property == null)
            {
                if (!type.GetMethods(Members).Any(m => m.Name == member))
                    continue;
                // The name may exist only as overloads that take parameters, so a parameterless
                // one is picked explicitly.
                MethodInfo method = type.GetMethod(member, Members, Type.EmptyTypes);
                if (method == null)
                    Debug.LogError(name + "." + member + " takes parameters: not called");
                else
                    method.Invoke(target, null);
            }
            else if (eq < 0)
                Debug.Log(name + "." + member + " = " + (field != null ? field.GetValue(target) : property.GetValue(target)));
            else
            {
                Type valueType = field != null ? field.FieldType : property.PropertyType;
                string text = line.Substring(eq + 1);
                // Enum values are matched by name, case-sensitively.
                object value = valueType.IsEnum ? Enum.Parse(valueType, text) : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
                if (field != null)
                    field.SetValue(target, value);
                else if (property.SetMethod != null && property.SetMethod.IsPublic)
                    property.SetValue(target, value);
                else
                    Debug.LogError(name + "." + member + " cannot be set");
            }
            return;
        }
        // This is reached only when no target has a field, property or method by that name.
        Debug.LogError(name + " has no member " + member);
    }
}
