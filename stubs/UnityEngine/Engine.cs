// Stand-in for the Unity engine's player loop: the scene's objects, Start and Update, Invoke, scene loads and quit.
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> Invokes = new List<(MonoBehaviour, string, float)>();
        internal static float Now;
        internal static KeyCode? Held;
        internal static int? PendingLevel;
        internal static int LoadedLevel;
        public static bool HasQuit;
        static Action<int> build;
        static float step;

        /// <summary>
        /// Starts a fresh run: no saved preferences, no game time, and the scene with build index 0,
        /// built by the builder that the start hands over, as it builds every scene that is loaded.
        /// </summary>
        public static void Start(Action<int> builder, float frameStep)
        {
            build = builder;
            step = frameStep;
            Now = 0;
            HasQuit = false;
            PlayerPrefs.Values.Clear();
            Load(0);
        }

        /// <summary>
        /// Runs one frame of the fixed step with the given key held, and returns whether it ended in
        /// a scene load.
        /// </summary>
        public static bool Frame(KeyCode? held = null)
        {
            Held = held;
            Time.deltaTime = step;
            Now += step;
            // A behaviour gets Start once before its first Update; both run on active objects only.
            foreach (var behaviour in Behaviours.ToArray())
                if (!behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (var behaviour in Behaviours.ToArray())
                if (behaviour.started && behaviour.gameObject.activeSelf)
                    Call(behaviour, "Update");
            foreach (var invoke in Invokes.ToArray())
                if (invoke.due <= Now)
                {
                    Invokes.Remove(invoke);
                    Call(invoke.target, invoke.method);
                }
            Held = null;
            if (PendingLevel is not int level)
                return false;
            Load(level);
            return true;
        }

        static void Load(int level)
        {
            Scene.Clear();
            Behaviours.Clear();
            Invokes.Clear();
            PendingLevel = null;
            LoadedLevel = level;
            build(level);
        }

        // Start, Update and invoked methods are called by name, as Unity does, private or not.
        static void Call(MonoBehaviour target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
