// Stand-in for the Unity engine's static services: saved preferences, time, input and the application.
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Kept in memory for the run; an unset key reads "" or 0.
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static string GetString(string key) => Values.GetValueOrDefault(key) as string ?? "";

        public static void SetString(string key, string value) => Values[key] = value;

        public static int GetInt(string key) => Values.GetValueOrDefault(key) as int? ?? 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save()
        {
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Held == key;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.LoadedLevel;

        // Takes effect at the end of the frame, as in Unity.
        public static void LoadLevel(int index) => Engine.PendingLevel = index;

        public static void Quit() => Engine.HasQuit = true;
    }
}
