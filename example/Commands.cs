/*
 * Splits one typed line into words, looks the second word up as an object name and acts on the
 * running scene as a device, NGUI or physics would. It can send press and click messages, set
 * slider, panel and network values, touch colliders, load a scene or call a GameEventManager
 * method by reflection. Commands that leave the switch by break share one Host.Frame at the end,
 * so scripts react before the next line is read, while wait and show return early. Show prints an
 * object, its Behaviours and its children through Values and Format. Bad input throws, and the
 * caller reports it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;

/// <summary>
/// Plays the typed commands on the running scene, doing what the device, NGUI and the physics
/// would; every command but show plays at least one frame.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject target = w.Length > 1 ? Host.Find(w[1]) : null;
        switch (w[0])
        {
            case "wait":
                // Host.Run rounds seconds times 60 to whole frames, so wait 0.5 plays 30 frames.
                // The return skips the shared frame below.
                Host.Run(Number(Word(w, 1)));
                return;
            case "key":
                // Word(w, 1) runs first, so a bare key reports the missing word before w[1] is
                // read.
                if (Word(w, 1) != "left" && w[1] != "right") throw new ArgumentException("key takes left or right, not " + w[1]);
                KeyCode key = w[1] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
                // The key reads as down in the next frame, and Frame clears that at its end. The
                // release is then read in the shared frame below, so one key command spans two
                // frames.
                Host.Press(key);
                Host.Frame();
                Host.Release(key);
                break;
            case "press":
                // OnPress true, one frame, then OnPress false, as a finger goes down and up; the
                // shared frame follows the release.
                Found(target, Word(w, 1)).SendMessage("OnPress", true);
                Host.Frame();
                target.SendMessage("OnPress", false);
                break;
            case "click":
                Found(target, Word(w, 1)).SendMessage("OnClick");
                break;
            case "call":
                Call(Word(w, 1), w);
                break;
            case "hit":
                Transform car = ((CarSelector)UnityEngine.Object.FindObjectOfType(typeof(CarSelector))).selectedCar;
                // Host.Touch does nothing unless both colliders are enabled and active. Otherwise
                // each side, and its nearest Rigidbody ancestor, gets OnTriggerEnter with the
                // other collider.
                Host.Touch(car.Find("Collider").GetComponent<Collider>(), Found(target, Word(w, 1)).GetComponent<Collider>());
                break;
            case "slide":
                Found(target, Word(w, 1)).GetComponent<UISlider>().value = Number(Word(w, 2));
                break;
            case "scroll":
                UIPanel panel = Found(target, Word(w, 1)).GetComponent<UIPanel>();
                panel.clipOffset = new Vector2(Number(Word(w, 2)), panel.clipOffset.y);
                break;
            case "net":
                Host.network = Word(w, 1) == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "load":
                Application.LoadLevel(Word(w, 1));
                break;
            case "show":
                Show(Found(target, Word(w, 1)));
                return;
            default:
                throw new ArgumentException("unknown command: " + w[0]);
        }
        Host.Frame();
    }

    static float Number(string s)
    {
        // Invariant culture makes 0.5 parse the same on every locale; text that is not a number
        // throws FormatException.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The command's word at index i, or a mistake that names what is missing.
    /// </summary>
    static string Word(string[] w, int i)
    {
        // For slide with no value, i is 2 and the message reads "slide needs 2 words after it".
        if (i >= w.Length) throw new ArgumentException(w[0] + " needs " + i + (i == 1 ? " word" : " words") + " after it");
        return w[i];
    }

    static GameObject Found(GameObject go, string name)
    {
        if (go == null) throw new ArgumentException("no object named " + name);
        return go;
    }

    /// <summary>
    /// A GameEventManager Send method, as an NGUI button's On Click list calls it.
    /// </summary>
    static void Call(string method, string[] w)
    {
        MethodInfo m = typeof(GameEventManager).GetMethod(method, BindingFlags.Public | BindingFlags.Static);
        if (m == null) throw new ArgumentException("no method " + method);
        ParameterInfo[] p = m.GetParameters();
        string arg = p.Length == 0 ? null : Word(w, 2);
        // Enum parameters parse by member name, so Winter gives Season.Winter for a Season
        // parameter. Other types convert invariantly, so 3 becomes the int 3 for an int parameter.
        object[] args = p.Length == 0 ? null : new[]
        {
            p[0].ParameterType.IsEnum ? Enum.Parse(p[0].ParameterType, arg) : Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture)
        };
        // An exception inside the method arrives wrapped in TargetInvocationException, so Program
        // prints the base exception's message.
        m.Invoke(null, args);
    }

    public static void Show(GameObject go)
    {
        Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", scale " + go.transform.localScale + ", angle " + go.transform.localEulerAngles.z);
        foreach (Component c in Host.Components(go))
        {
            // Only Behaviours are listed, so Transform and colliders are left out; each one gets
            // its deep Values.
            if (c is Behaviour) Console.WriteLine("  " + c.GetType().Name + ": " + Values(c, true));
        }
        foreach (Transform child in Host.Children(go.transform))
        {
            Console.WriteLine("  child " + child.name + ": active " + child.gameObject.activeInHierarchy + ", position " + child.position + ", scale " + child.localScale
                + string.Concat(Host.Components(child.gameObject).OfType<Behaviour>().Select(c => ", " + c.GetType().Name + " {" + Values(c, false) + "}")));
        }
    }

    /// <summary>
    /// The component's public fields and properties; a referenced component shows its own simple
    /// values once.
    /// </summary>
    static string Values(Component c, bool deep)
    {
        var parts = new System.Collections.Generic.List<string>();
        // The walk starts at the concrete type and climbs base types until it reaches an engine
        // base class, so only members declared below MonoBehaviour, Behaviour or Component show.
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            foreach (MemberInfo m in t.GetFields(flags).Cast<MemberInfo>().Concat(t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0)))
            {
                object v = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
                string text = Format(v, deep);
                if (text != null) parts.Add(m.Name + " " + text);
            }
        }
        return string.Join(", ", parts);
    }

    static string Format(object v, bool deep)
    {
        if (v is UnityEngine.Object o)
        {
            // The pattern has already excluded a real null, so this catches an object that
            // UnityEngine.Object's equality reports as null, such as a destroyed one.
            if (o == null) return "null";
            // A referenced script shows its values one level down with deep false, so anything
            // nested in it prints as a name only and cycles cannot recurse.
            return o is MonoBehaviour c && deep ? o.name + " {" + Values(c, false) + "}" : o.name;
        }
        if (v == null) return "null";
        if (v is string || v.GetType().IsValueType) return Convert.ToString(v, CultureInfo.InvariantCulture);
        // Arrays and lists show only their count, as [4] for four frames.
        if (v is ICollection list) return "[" + list.Count + "]";
        return null;
    }
}
