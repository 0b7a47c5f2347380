/*
 * Fades a UI text's alpha in an endless loop with an animation curve. The curve is played forward
 * over the duration, then backward, and each pass ends on the exact end value. The curve is
 * sampled at elapsed seconds, so only its range from 0 to the duration is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextBlinker : MonoBehaviour
{
    [SerializeField]
    private Text _text;

    [SerializeField]
    private AnimationCurve _animationCurve;

    [SerializeField]
    private float _duration = 1.0f;

    // Start is called before the first frame update
    private IEnumerator Start()
    {
        while (true)
        {
            {
                var startTime = Time.time;
                while (true)
                {
                    var time = Time.time - startTime;
                    if (time >= _duration)
                    {
                        // Setting the end value here keeps the pass from stopping on the last
                        // frame's in-between value.
                        OnSetColor(_animationCurve.Evaluate(_duration));
                        break;
                    }
                    else
                    {
                        OnSetColor(_animationCurve.Evaluate(time));
                    }

                    yield return null;
                }
            }

            {
                var startTime = Time.time;
                while (true)
                {
                    // The backward pass counts down from the duration. For example, with a
                    // duration of 1 and 0.25 s elapsed, the curve is sampled at 0.75.
                    var time = _duration - (Time.time - startTime);
                    if (time <= 0.0f)
                    {
                        OnSetColor(_animationCurve.Evaluate(0.0f));
                        break;
                    }
                    else
                    {
                        OnSetColor(_animationCurve.Evaluate(time));
                    }

                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Only alpha is replaced, and the text's RGB is kept.
    /// </summary>
    private void OnSetColor(float alpha)
    {
        var col = _text.color;
        col.a = alpha;
        _text.color = col;
    }
    
}
