// Stand-in for Unity's colliders, layers and raycasts (Unity is not installed here): boxes on the world axes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract Vector3 min { get; }
        internal abstract Vector3 max { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box follows only the position. Unity's BoxCollider also turns and scales with its
        /// transform.
        /// </summary>
        internal override Vector3 min => transform.position + center - size / 2;
        internal override Vector3 max => transform.position + center + size / 2;
    }

    // Layer names come from the project's ProjectSettings/TagManager.asset.
    public struct LayerMask
    {
        private static string[] _layers;

        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName)
        {
            _layers ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                .SkipWhile(line => line.Trim() != "layers:").Skip(1)
                .TakeWhile(line => line.TrimStart().StartsWith("-"))
                .Select(line => line.Trim().Substring(1).Trim())
                .ToArray();
            return Array.IndexOf(_layers, layerName);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        internal float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => RaycastAll(origin, direction, maxDistance, layerMask).Length > 0;

        // Nearest first. A ray that starts inside a collider does not hit it.
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            direction /= direction.magnitude;
            foreach (var collider in Host.Colliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 min = collider.min, max = collider.max;
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    inside &= origin[axis] > min[axis] && origin[axis] < max[axis];
                    if (direction[axis] == 0)
                    {
                        far = origin[axis] < min[axis] || origin[axis] > max[axis] ? -1 : far;
                        continue;
                    }
                    float enter = (min[axis] - origin[axis]) / direction[axis];
                    float exit = (max[axis] - origin[axis]) / direction[axis];
                    near = Math.Max(near, Math.Min(enter, exit));
                    far = Math.Min(far, Math.Max(enter, exit));
                }
                if (near <= far && !inside)
                {
                    hits.Add(new RaycastHit { collider = collider, distance = near });
                }
            }
            // The sort by distance is this stub's own. Unity's RaycastAll returns its hits in no
            // guaranteed order.
            return hits.OrderBy(hit => hit.distance).ToArray();
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            for (int axis = 0; axis < 3; axis++)
            {
                if (aMin[axis] >= bMax[axis] || bMin[axis] >= aMax[axis])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
