// Stand-in for the Unity engine, not the engine itself: the frame that the host (example/) runs,
// with time, input, coroutines, PlayerPrefs and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: the scene's objects and the frame that runs them.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int due)> coroutines =
            new List<(MonoBehaviour, IEnumerator, int)>();
        internal static int? PendingScene;

        /// <summary>Builds the scene of a build index; set by the host.</summary>
        public static Action<int> BuildScene;
        static int frameCount;

        public static void Reset()
        {
            Objects.Clear();
            Components.Clear();
            Kept.Clear();
            coroutines.Clear();
            PendingScene = null;
            frameCount = 0;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            GUI.Click = null;
        }

        public static GameObject Find(string name) => Objects.Find(o => o.name == name);

        public static void RunFrame()
        {
            // Awake and OnEnable wait for the next RunFrame here; Unity calls them as soon as a
            // component is added to an active object.
            for (int i = 0; i < Components.Count; i++)
                if (Components[i] is Behaviour b && !b.awoken && b.gameObject.activeSelf)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled) Call(b, "OnEnable");
                }
            for (int i = 0; i < Components.Count; i++)
                if (Components[i] is Behaviour b && b.awoken && !b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once a frame here; Unity may run it zero or more times a
            // frame.
            ForEachRunning("FixedUpdate");
            ForEachRunning("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.due > frameCount && c.owner.gameObject.activeSelf) continue;
                coroutines.Remove(c);
                if (c.owner.gameObject.activeSelf) Step(c.owner, c.routine);
            }
            GUI.Drawn.Clear();
            // OnGUI is called once a frame here; Unity may call it several times a frame, once per
            // GUI event.
            ForEachRunning("OnGUI");

            Input.EndFrame();
            GUI.Click = null;
            frameCount++;
            if (PendingScene is int scene)
            {
                PendingScene = null;
                Objects.RemoveAll(o => !Kept.Contains(o));
                Components.RemoveAll(c => !Kept.Contains(c.gameObject));
                coroutines.RemoveAll(c => !Kept.Contains(c.owner.gameObject));
                BuildScene(scene);
            }
        }

        static bool Runs(Behaviour b) => b.enabled && b.gameObject.activeSelf;

        static void ForEachRunning(string method)
        {
            for (int i = 0; i < Components.Count; i++)
                if (Components[i] is Behaviour b && b.started && Runs(b)) Call(b, method);
        }

        /// <summary>Runs a coroutine to its next yield and, unless it ended, keeps it till it is due.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Unity waits scaled game time; here the wait is rounded to frames of 0.02 s, so 0.5 s
            // is 25 frames.
            int frames = routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds / Time.deltaTime) : 1;
            coroutines.Add((owner, routine, frameCount + frames));
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method;
        }

        /// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
        internal static void Call(Component component, string name)
        {
            try
            {
                Method(component.GetType(), name)?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here, whereas Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Keys and buttons share one set; a press or release shows for one frame, and a
    /// pressed key is held until it is released.</summary>
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>(), held = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis that was never set reads 0 here; Unity throws for an axis not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static void Press(string name)
        {
            down.Add(name);
            held.Add(name);
        }

        public static void Release(string name)
        {
            up.Add(name);
            held.Remove(name);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
        }
    }

    /// <summary>Kept in memory; the host loads and saves them as a file of key=value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
                ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out var text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
                ? value : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void DeleteAll() => values.Clear();

        public static void Load(string path)
        {
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        public static void Save(string path) => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, all but the kept objects go and the scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.PendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
}
