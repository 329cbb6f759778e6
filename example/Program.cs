// The start: a console host that plays Unity's part. It lays the scenes out (Scenes.cs), runs the
// frame loop and takes typed commands, one a line, from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Pairs of an object and a trigger collider it is inside, kept from enter until the matching
    /// exit, a scene load or the destruction of either side; each frame sends OnTriggerStay for
    /// each pair.
    /// </summary>
    static readonly List<(GameObject obj, Collider other)> touching = new List<(GameObject, Collider)> ();

    public static void Main ()
    {
        Runtime.SceneBuilder = Scenes.Build;
        Run ("load Splash");
        for (string line; (line = Console.ReadLine ()) != null;) Run (line);
    }

    /// <summary>
    /// Text after '#' is dropped and the rest split on spaces, so a blank line does nothing. Any
    /// exception prints an error line and input goes on; reading a word past the end of w prints as
    /// a missing argument.
    /// </summary>
    public static void Run (string line)
    {
        string[] w = line.Split ('#')[0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "frames": for (int i = int.Parse (w[1]); i > 0; i--) Frame (); break;
                // Only an active object takes the click. A fourth word goes as an int when it
                // parses and as a string otherwise: click A M 3 sends M the int 3, and with no
                // fourth word the argument is null.
                case "click": Find (w[1], true).SendMessage (w[2], w.Length < 4 ? null : int.TryParse (w[3], out int n) ? n : w[3]); break;
                case "enter":
                    touching.Add ((Find (w[1]), Find (w[2]).GetComponent<Collider> ()));
                    Runtime.Message (touching[^1].obj, "OnTriggerEnter", touching[^1].other);
                    break;
                case "exit":
                    GameObject obj = Find (w[1]), other = Find (w[2]);
                    // One exit ends every matching pair, and OnTriggerExit is sent even if no pair
                    // was kept.
                    touching.RemoveAll (t => t.obj == obj && t.other.gameObject == other);
                    Runtime.Message (obj, "OnTriggerExit", other.GetComponent<Collider> ());
                    break;
                case "hit": Runtime.Message (Find (w[1]), "OnCollisionEnter", new Collision { gameObject = Find (w[2]) }); break;
                case "move": Find (w[1]).transform.position = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4])); break;
                case "load":
                    touching.Clear ();
                    SceneManager.LoadScene (w[1]);
                    // A scene built at the end of one Runtime.Frame runs Awake, Start and Update
                    // only in the next, so two frames leave it started.
                    Frame ();
                    Frame ();
                    break;
                case "show": Show (Find (w[1])); break;
                case "prefs": foreach (var p in Runtime.Prefs) Console.WriteLine (p.Key + " = " + p.Value); break;
                default: throw new ArgumentException ("unknown command " + w[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine ("error: " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
        }
    }

    /// <summary>
    /// Inactive matches sort after active ones, so an active namesake wins, such as a shown PopUp
    /// copy's Title over the template's Title; with activeOnly, a name that only inactive objects
    /// carry throws.
    /// </summary>
    public static GameObject Find (string name, bool activeOnly = false)
    {
        return Runtime.Objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault (o => o.activeInHierarchy || !activeOnly)
            ?? throw new ArgumentException ("no " + (activeOnly ? "active " : "") + "object " + name);
    }

    static void Frame ()
    {
        touching.RemoveAll (t => !t.obj || !t.other);
        foreach (var t in touching.ToArray ()) Runtime.Message (t.obj, "OnTriggerStay", t.other);
        Runtime.Frame (1 / 60f);
    }

    static void Show (GameObject obj)
    {
        Console.WriteLine (obj.name + (obj.activeInHierarchy ? " active" : " inactive") + " tag=" + obj.tag);
        foreach (Component c in Runtime.Components (obj))
        {
            // Shows public fields and properties declared below Component whose values are value
            // types, strings or engine objects; arrays are left out.
            var values = c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance)
                .Where (m => m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
                .Select (m => (m.Name, type: (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType, m))
                .Where (v => v.type != null && (v.type.IsValueType || v.type == typeof (string) || typeof (UnityEngine.Object).IsAssignableFrom (v.type)))
                .Select (v => v.Name + "=" + Text (v.m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo) v.m).GetValue (c)));
            Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (" ", values));
        }
    }

    static string Text (object value) => value is UnityEngine.Object o ? (o ? o.name : "null") : value?.ToString () ?? "null";
}
