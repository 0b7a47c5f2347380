// Stand-in for DOTween (DG.Tweening): moves and turns a transform over game time as the host steps frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
    }

    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.position;
            Tween(target, duration, t => target.position = t < 1 ? Vector3.Lerp(from, endValue, t) : endValue);
        }

        // Fast turns each axis the shortest way.
        public static void DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            var from = target.rotation.eulerAngles;
            var turn = new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
            Tween(target, duration, t => target.rotation = Quaternion.Euler(t < 1 ? from + turn * t : endValue));
        }

        private static float Shortest(float degrees) => ((degrees % 360) + 540) % 360 - 180;

        private static void Tween(Transform target, float duration, Action<float> apply)
        {
            float start = Time.time;
            Host.Every(() =>
            {
                if (target == null)
                {
                    return false;
                }
                float t = duration > 0 ? Mathf.Clamp((Time.time - start) / duration, 0, 1) : 1;
                apply(t);
                return t < 1;
            });
        }
    }
}
