/*
 * Reads commands from standard input and passes each line to Run, which splits off the first word
 * and dispatches on it. Time and keys go to Engine.Frame, Hold and Release, while call, set, type
 * and show reach into components by reflection. Objects are looked up by Find in Engine.Objects,
 * typed text is turned into a field or parameter type by Value, and results are printed by Format.
 * Scenes.Register must run before the first Engine.Load so that the scene names exist. A failing
 * command prints its error, and the loop goes on with the next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start of the game in the engine stand-in: builds the scenes, starts Intro and plays typed
/// commands, one a line, until the input ends or the game quits. A space in an object's name may
/// be typed as _.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of each simulated frame in seconds, so "wait 1" runs 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Intro");
        string line;
        // QuitRequested is checked before reading, so a quit requested during one command stops
        // the loop before the next line is read.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // A count of 2 keeps the spaces inside the rest, so "type Console hello world" passes
        // "Console hello world" on whole.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    // A wait that rounds to zero frames, such as a negative time, runs no frame.
                    for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
                    break;
                case "press":
                    KeyCode pressed = Enum.Parse<KeyCode>(rest);
                    Engine.Hold(pressed);
                    // The key is held for one frame and released for a second, so a script polling
                    // keys sees both a down frame and an up frame.
                    Engine.Frame(FrameTime);
                    Engine.Release(pressed);
                    Engine.Frame(FrameTime);
                    break;
                case "hold":
                    Engine.Hold(Enum.Parse<KeyCode>(rest));
                    break;
                case "release":
                    Engine.Release(Enum.Parse<KeyCode>(rest));
                    break;
                case "call":
                    Call(rest.Split(' ', 3));
                    break;
                case "type":
                    string[] typed = rest.Split(' ', 2);
                    // Without text after the name, the Text is cleared to "".
                    Find(typed[0]).GetComponent<UnityEngine.UI.Text>().text = typed.Length > 1 ? typed[1] : "";
                    break;
                case "set":
                    string[] set = rest.Split(' ', 4);
                    // The component is picked by its exact class name; if none matches, First
                    // throws and the command prints an Error.
                    Component target = Find(set[0]).GetComponents<Component>().First(c => c.GetType().Name == set[1]);
                    FieldInfo field = target.GetType().GetField(set[2]);
                    PropertyInfo property = target.GetType().GetProperty(set[2]);
                    // A public field wins over a property of the same name; if neither exists,
                    // property is null and the resulting exception is printed as an Error.
                    if (field != null) field.SetValue(target, Value(field.FieldType, set[3]));
                    else property.SetValue(target, Value(property.PropertyType, set[3]));
                    break;
                case "show":
                    Show(Find(rest));
                    break;
                case "list":
                    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) Console.WriteLine(o.name);
                    break;
                case "load":
                    Engine.Load(rest);
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    break;
            }
        }
        catch (TargetInvocationException e)
        {
            // Exceptions thrown inside a reflected method or property are reported as script
            // errors and added to Engine.Reported, not printed as command errors.
            Engine.Report(e.InnerException);
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + e.Message);
        }
    }

    // A public method of a component of the object, as a button or an event would call it.
    static void Call(string[] words)
    {
        // Words are object, method and an optional argument. With no argument, only methods
        // without parameters match; with one, only methods taking one parameter match.
        string arg = words.Length > 2 ? words[2] : null;
        foreach (Component component in Find(words[0]).GetComponents<Component>())
        {
            // Components are tried in attach order, the Transform first, and the first matching
            // method wins.
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (method != null)
            {
                object result = method.Invoke(component, arg == null ? null : new[] { Value(method.GetParameters()[0].ParameterType, arg) });
                // Only methods that return a value print it.
                if (method.ReturnType != typeof(void)) Console.WriteLine(Format(result));
                return;
            }
        }
        Console.WriteLine("No method " + words[1] + " on " + words[0]);
    }

    static GameObject Find(string name)
    {
        // Each _ becomes a space, so "Main_Camera" finds "Main Camera". Inactive objects are found
        // too, but prefabs are not, because they are not in Engine.Objects.
        GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name.Replace('_', ' '));
        return found ?? throw new ArgumentException("No object named " + name);
    }

    // A number, true or false, x,y,z, a text, or an object's name for a reference.
    static object Value(Type type, string text)
    {
        if (type == typeof(Vector3))
        {
            // Expects exactly "x,y,z" with a dot decimal, e.g. "0,10,0"; fewer parts throw and the
            // command prints an Error.
            float[] xyz = text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        if (type == typeof(GameObject)) return Find(text);
        // A component parameter takes the first component on the named object that fits the type.
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponents<Component>().First(type.IsInstanceOfType);
        // Numbers, true or false, and plain text are converted here with the invariant culture.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject o)
    {
        Console.WriteLine(o.name + (o.activeInHierarchy ? "" : " (inactive)") + ": position " + o.transform.position
            + ", rotation " + o.transform.localRotation + ", scale " + o.transform.localScale);
        // The Transform is skipped because the header line already shows it; only members declared
        // by the component's own class are listed, not inherited ones.
        foreach (Component component in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + component.GetType().Name);
            BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            foreach (FieldInfo field in component.GetType().GetFields(declared))
            {
                Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(component)));
            }
            foreach (PropertyInfo property in component.GetType().GetProperties(declared))
            {
                Console.WriteLine("    " + property.Name + " = " + Format(property.GetValue(component)));
            }
        }
    }

    static string Format(object value)
    {
        if (value is null) return "null";
        // A destroyed Unity object prints as null because its bool conversion is false.
        if (value is UnityEngine.Object o) return o ? o.name : "null";
        // A string is excluded because it is itself an IEnumerable of chars; nested collections
        // format recursively.
        if (value is IEnumerable items && !(value is string)) return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
    }
}
