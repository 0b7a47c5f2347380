/*
 * A straight-line stage route that moves linearly from its start point to its end point over its
 * duration.
 */
using UnityEngine;

public class LinerRoute : StageRoute
{
    public LinerRoute(Vector3 from, Vector3 to, float duration) : base(from, to, duration)
    {

    }

    public override Vector3 GetCurrentPosition(float time)
    {
        if (time >= Duration)
        {
            return _to;
        }

        // Halfway through the duration, this gives the midpoint between the two ends.
        return Vector3.Lerp(_from, _to, time / Duration);
    }
}
