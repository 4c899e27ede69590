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
                Host.Run(Number(w[1]));
                return;
            case "key":
                KeyCode key = w[1] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
                Host.Press(key);
                Host.Frame();
                Host.Release(key);
                break;
            case "press":
                Found(target, w[1]).SendMessage("OnPress", true);
                Host.Frame();
                target.SendMessage("OnPress", false);
                break;
            case "click":
                Found(target, w[1]).SendMessage("OnClick");
                break;
            case "call":
                Call(w[1], w.Length > 2 ? w[2] : null);
                break;
            case "hit":
                Transform car = ((CarSelector)UnityEngine.Object.FindObjectOfType(typeof(CarSelector))).selectedCar;
                Host.Touch(car.Find("Collider").GetComponent<Collider>(), Found(target, w[1]).GetComponent<Collider>());
                break;
            case "slide":
                Found(target, w[1]).GetComponent<UISlider>().value = Number(w[2]);
                break;
            case "scroll":
                UIPanel panel = Found(target, w[1]).GetComponent<UIPanel>();
                panel.clipOffset = new Vector2(Number(w[2]), panel.clipOffset.y);
                break;
            case "net":
                Host.network = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "load":
                Application.LoadLevel(w[1]);
                break;
            case "show":
                Show(Found(target, w[1]));
                return;
            default:
                throw new ArgumentException("unknown command: " + w[0]);
        }
        Host.Frame();
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static GameObject Found(GameObject go, string name)
    {
        if (go == null) throw new ArgumentException("no object named " + name);
        return go;
    }

    /// <summary>
    /// A GameEventManager Send method, as an NGUI button's On Click list calls it.
    /// </summary>
    static void Call(string method, string arg)
    {
        MethodInfo m = typeof(GameEventManager).GetMethod(method, BindingFlags.Public | BindingFlags.Static);
        if (m == null) throw new ArgumentException("no method " + method);
        ParameterInfo[] p = m.GetParameters();
        object[] args = p.Length == 0 ? null : new[]
        {
            p[0].ParameterType.IsEnum ? Enum.Parse(p[0].ParameterType, arg) : Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture)
        };
        m.Invoke(null, args);
    }

    public static void Show(GameObject go)
    {
        Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", scale " + go.transform.localScale + ", angle " + go.transform.localEulerAngles.z);
        foreach (Component c in Host.Components(go))
        {
            if (c is Behaviour) Console.WriteLine("  " + c.GetType().Name + ": " + Values(c, true));
        }
        foreach (Transform child in Host.Children(go.transform))
        {
            Console.WriteLine("  child " + child.name + ": active " + child.gameObject.activeInHierarchy + ", scale " + child.localScale);
        }
    }

    /// <summary>
    /// The component's public fields and properties; a referenced component shows its own simple
    /// values once.
    /// </summary>
    static string Values(Component c, bool deep)
    {
        var parts = new System.Collections.Generic.List<string>();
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
            if (o == null) return "null";
            return o is MonoBehaviour c && deep ? o.name + " {" + Values(c, false) + "}" : o.name;
        }
        if (v == null) return "null";
        if (v is string || v.GetType().IsValueType) return Convert.ToString(v, CultureInfo.InvariantCulture);
        if (v is ICollection list) return "[" + list.Count + "]";
        return null;
    }
}
