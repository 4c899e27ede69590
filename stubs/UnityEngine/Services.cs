// Stand-in for the Unity engine (not on this machine): time, input, saved preferences, log,
// scene loading, screen and the script attributes, on the host's simulated frames.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
        /// <summary>
        /// Fixed at a sixtieth of a second, unlike Unity, where it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public enum KeyCode
    {
        RightArrow = 275,
        LeftArrow = 276
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
    }

    /// <summary>
    /// Kept in memory for the run; a value read as another type gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Loads a scene that the host registered, at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name) { Host.pendingLevel = Host.SceneIndex(name); }
        public static void LoadLevel(int index) { Host.pendingLevel = index; }
        public static int loadedLevel { get { return Host.loadedLevel; } }
        public static NetworkReachability internetReachability { get { return Host.network; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1280 by 720 here, while Unity reports the size of the actual window
        /// or display.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Resources
    {
        /// <summary>
        /// Only writes a console line, unlike Unity's version, which returns an AsyncOperation and
        /// frees assets that are no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
            Console.WriteLine("Resources: unused assets unloaded");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
