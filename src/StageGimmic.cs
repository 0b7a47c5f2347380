using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージの床. The route across this tile is one straight segment.
/// </summary>
public class StageGimmic : MonoBehaviour
{
    public List<StageRoute> GetRoute(Vector3 from, Vector3 to, float duration)
    {
        return new List<StageRoute> { new LinerRoute(from, to, duration) };
    }
}
