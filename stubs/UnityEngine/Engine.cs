// Stand-in for Unity's Time, Debug, QualitySettings, Input, AnimationCurve and attributes (Unity is not installed here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frameCount;

        public static float time => frameCount / 60f;
        public static float deltaTime => 1 / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine($"Warning: {message}");
        public static void LogError(object message) => Console.WriteLine($"Error: {message}");
    }

    public static class QualitySettings
    {
        public static float lodBias { get; set; } = 1;
        public static int maximumLODLevel { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public enum KeyCode
    {
        Space = 32,
    }

    // Set by the start and tests: a held key stays held until released; a press, a click and an
    // axis last one frame.
    public static class Input
    {
        private static readonly HashSet<string> _held = new HashSet<string>();
        private static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        private static bool _clicked;

        public static bool GetKey(string name) => _held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => _pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && _clicked;
        public static float GetAxis(string axisName) => _axes.TryGetValue(axisName, out var value) ? value : 0;

        public static void Hold(string name) => _held.Add(name);
        public static void Release(string name) => _held.Remove(name);
        public static void Press(KeyCode key) => _pressed.Add(key);
        public static void Click() => _clicked = true;
        public static void SetAxis(string axisName, float value) => _axes[axisName] = value;

        internal static void EndFrame()
        {
            _pressed.Clear();
            _axes.Clear();
            _clicked = false;
        }

        internal static void Reset()
        {
            EndFrame();
            _held.Clear();
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Linear between keys, clamped at the ends.
    public class AnimationCurve
    {
        private readonly Keyframe[] _keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            _keys = keys;
        }

        public float Evaluate(float time)
        {
            if (time <= _keys[0].time)
            {
                return _keys[0].value;
            }
            for (int i = 1; i < _keys.Length; i++)
            {
                if (time < _keys[i].time)
                {
                    var from = _keys[i - 1];
                    var to = _keys[i];
                    return from.value + (to.value - from.value) * (time - from.time) / (to.time - from.time);
                }
            }
            return _keys[_keys.Length - 1].value;
        }
    }
}
