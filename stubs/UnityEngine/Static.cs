//stand-in for Unity: input, time, log, random numbers and attributes
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        //set by the host: the keys pressed in this frame, and the axes held (-1, 0 or 1)
        public static readonly HashSet<string> pressed = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(string name)
        {
            return pressed.Contains(name);
        }

        public static float GetAxis(string axisName)
        {
            // An unknown axis gives 0, unlike Unity, which throws; values also jump, without
            // Unity's smoothing.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            // Never returns maxInclusive, unlike Unity's float Range.
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
