using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: loads the prefs, builds the garage, runs one frame, then runs one command a line from
/// standard input and saves the prefs at the end. See README.md for the commands.
/// </summary>
public static class Program
{
    /// <summary>
    /// NonPublic lets set and inspect reach private fields, but GetField still misses private
    /// fields declared in a base class.
    /// </summary>
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static int Main(string[] args)
    {
        string prefsFile = args.Length > 0 ? args[0] : null;
        Start(prefsFile);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Execute(line, Console.Out);
        }
        if (prefsFile != null) PlayerPrefs.Save(prefsFile);
        return 0;
    }

    /// <summary>Starts afresh: the prefs from the file if it is there, scene 0 and its first frame.</summary>
    public static void Start(string prefsFile)
    {
        // Makes float.Parse and number output use '.' as the decimal point whatever the machine's
        // locale, so "click 1.5 2" parses the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        // Reset has just emptied PlayerPrefs, so loading must come after it or the loaded values
        // would be wiped.
        if (prefsFile != null && File.Exists(prefsFile)) PlayerPrefs.Load(prefsFile);
        Engine.BuildScene = Scenes.Build;
        Scenes.Build(0);
        Engine.RunFrame();
    }

    public static void Execute(string line, TextWriter output)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        try
        {
            switch (word[0])
            {
                case "click":
                    GUI.Click = (float.Parse(word[1]), float.Parse(word[2]));
                    break;
                case "down":
                    foreach (var key in word.Skip(1)) Input.Press(key);
                    break;
                case "up":
                    foreach (var key in word.Skip(1)) Input.Release(key);
                    break;
                case "axis":
                    Input.SetAxis(word[1], float.Parse(word[2]));
                    break;
                case "send":
                    Find(word[1]).SendMessage(word[2]);
                    break;
                case "set":
                    var component = Component(Find(word[1]), word[2]);
                    var field = component.GetType().GetField(word[3], Fields)
                        ?? throw new ArgumentException("no field " + word[3] + " in " + word[2]);
                    // Enums parse by member name and other types go through Convert.ChangeType, so
                    // an int field given "500" gets 500, while an array field fails with an error
                    // line.
                    field.SetValue(component, field.FieldType.IsEnum
                        ? Enum.Parse(field.FieldType, word[4])
                        : Convert.ChangeType(word[4], field.FieldType, CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    // Seconds become frames at 0.02 s each: "wait 1" gives 50, the loop runs 49,
                    // and the frame after the switch is the 50th; "wait 0" still runs that one
                    // frame.
                    int frames = (int)Math.Round(float.Parse(word[1]) / Time.deltaTime);
                    for (int i = 1; i < frames; i++) Engine.RunFrame();
                    break;
                case "gui":
                    // The frame runs first so that Drawn holds this frame's OnGUI controls; a
                    // pending click is taken in it, and returning skips the frame below.
                    Engine.RunFrame();
                    foreach (var (kind, rect, text) in GUI.Drawn) output.WriteLine(kind + " " + rect + " " + text);
                    return;
                case "inspect":
                    Inspect(Find(word[1]), word.Length > 2 ? word[2] : null, output);
                    return;
                default:
                    throw new ArgumentException("unknown command " + word[0]);
            }
            Engine.RunFrame();
        }
        catch (Exception e)
        {
            // A missing word, as in "click 10", surfaces as IndexOutOfRangeException; since the
            // throw skips the RunFrame above, a failed command runs no frame.
            output.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
        }
    }

    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Matches the short class name and, with duplicates, takes the first component added.
    /// </summary>
    static Component Component(GameObject gameObject, string type) =>
        gameObject.Components.FirstOrDefault(c => c.GetType().Name == type)
        ?? throw new ArgumentException("no component " + type + " on " + gameObject.name);

    static void Inspect(GameObject gameObject, string type, TextWriter output)
    {
        var components = type == null ? gameObject.Components.ToArray() : new[] { Component(gameObject, type) };
        output.WriteLine(gameObject.name + " active=" + gameObject.activeSelf + " position=" + gameObject.transform.position
            + " forward=" + gameObject.transform.forward);
        foreach (var component in components)
        {
            output.WriteLine("  " + component.GetType().Name + " enabled=" + (!(component is Behaviour b) || b.enabled));
            // DeclaredOnly lists only fields of the component's own class, not those of its bases.
            foreach (var field in component.GetType().GetFields(Fields | BindingFlags.DeclaredOnly))
                output.WriteLine("    " + field.Name + " = " + Show(field.GetValue(component)));
        }
    }

    /// <summary>
    /// Collections print as comma-joined items, recursively, so int[] {0,1,2} shows as 0,1,2;
    /// strings are excluded because they are IEnumerable of chars.
    /// </summary>
    static string Show(object value) =>
        value == null ? "null"
        : value is IEnumerable items && !(value is string) ? string.Join(",", items.Cast<object>().Select(Show))
        : value.ToString();
}
