/*
 * Base class for a timed path between two points. Subclasses map the elapsed seconds to a
 * position, and Duration is set only by the constructor.
 */
using UnityEngine;

/// <summary>
/// ステージギミック用の移動ルートを定義します
/// </summary>
public abstract class StageRoute
{
    protected Vector3 _from;
    protected Vector3 _to;
    public float Duration { get; private set; }

    public abstract Vector3 GetCurrentPosition(float time);

    public StageRoute(Vector3 from, Vector3 to, float duration)
    {
        _from = from;
        _to = to;
        Duration = duration;
    }
}
