// Stand-in for the Unity engine's player loop, not Unity itself: a host (example/) builds each
// level's scene through `build`, then drives frames, keys and clicks through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The objects of the loaded scene. A host removes an object from it to keep it
        /// as an asset, such as a prefab.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>Builds the scene of the level given, as Unity loads a scene file.</summary>
        public static Action<int> build;

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quit;

        /// <summary>An action due at a time; an Invoke also names its script and method.</summary>
        private readonly record struct Timer(float due, Action action, MonoBehaviour owner, string method);

        private static readonly List<Timer> timers = new List<Timer>();

        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        private static int frame;

        internal static void After(float seconds, Action action, MonoBehaviour owner = null, string method = null)
        {
            timers.Add(new Timer(Time.time + seconds, action, owner, method));
        }

        /// <summary>Whether an Invoke of that script's method is still to run.</summary>
        internal static bool Pending(MonoBehaviour owner, string method)
        {
            return timers.Exists(t => t.owner == owner && t.method == method);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method;
        }

        internal static void Call(object target, MethodInfo method)
        {
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Empties the scene and builds the level; static fields keep their values.</summary>
        public static void Load(int level)
        {
            foreach (GameObject o in scene)
                o.destroyed = true;
            scene.Clear();
            timers.Clear();
            started.Clear();
            Application.loadedLevel = level;
            build(level);
        }

        /// <summary>Calls the method on each script of the named object, as SendMessage does, and
        /// loads a level that it asked for. False when no object has that name.</summary>
        public static bool Send(string name, string method)
        {
            GameObject target = scene.Find(o => o.name == name);
            if (target == null)
                return false;
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
                Run(script, method);
            EndFrame();
            return true;
        }

        /// <summary>A click sends OnClick to the named object, as the UI does, when it is active
        /// itself; its dialog may be hidden.</summary>
        public static bool Click(string name)
        {
            return scene.Exists(o => o.name == name && o.activeSelf) && Send(name, "OnClick");
        }

        /// <summary>The key is down in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        /// <summary>One frame: Start then Update on the scripts of active objects, due invokes
        /// and coroutines, OnGUI, then the level load that was asked for.</summary>
        public static void Frame()
        {
            Input.down.UnionWith(Input.pressed);
            Input.pressed.Clear();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
                if (script.gameObject.activeInHierarchy && started.Add(script))
                    Run(script, "Start");
            foreach (MonoBehaviour script in scripts)
                if (script.gameObject.activeInHierarchy)
                    Run(script, "Update");
            List<Timer> due = timers.FindAll(t => t.due <= Time.time);
            timers.RemoveAll(t => t.due <= Time.time);
            foreach (Timer timer in due)
                timer.action();
            GUI.drawn.Clear();
            foreach (MonoBehaviour script in Scripts())
                Run(script, "OnGUI");
            Input.down.Clear();
            Time.time = ++frame * Time.deltaTime;
            EndFrame();
        }

        /// <summary>Runs frames for that long, or until the program quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++)
                Frame();
        }

        private static List<MonoBehaviour> Scripts()
        {
            return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Run(MonoBehaviour script, string name)
        {
            MethodInfo method = Method(script.GetType(), name);
            if (method != null)
                Call(script, method);
        }

        private static void EndFrame()
        {
            if (Application.requested is int level)
            {
                Application.requested = null;
                Load(level);
            }
        }
    }
}
