// Stands in for the Unity engine, which is not here: input that the host's part sets, the frame
// clock, the log and the saved preferences, kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Virtual axes, set through CrossPlatformInputManager.SetAxis.
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static float GetAxis(string axisName)
        {
            // An axis that was never set reads 0, unlike Unity, which throws for an axis missing
            // from its input settings. Values come back exactly as set, with no smoothing.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }
}
