/*
 * Destroys its own game object once the target particle system is no longer alive, or after an
 * optional forced timeout, whichever fires first. With no target set, nothing is subscribed and
 * the object is never destroyed by this script.
 */
using System;
using UniRx;
using UnityEngine;

/// <summary>
/// Particleが終わった後に、destroyする
/// </summary>
public class ParticleLifeChecker : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _target = null;

    [SerializeField]
    private float _forceDestroyTime = 0;

    private IDisposable _lifeCheck;
    private IDisposable _timeCheck;

    private void Awake()
    {
        if (_target == null)
        {
            return;
        }

        // Each frame the IsAlive value is watched, and only a false value gets through the filter.
        _lifeCheck = _target.ObserveEveryValueChanged(x => x.IsAlive())
            .Where(x => x == false)
            .Subscribe(_ =>
            {
                OnDestroyEffect();
            });

        // A time of zero or less leaves only the particle check. AddTo ties the timer's
        // subscription to the target's lifetime.
        if (_forceDestroyTime > 0)
        {
            _timeCheck = Observable.Timer(TimeSpan.FromSeconds(_forceDestroyTime))
                .Subscribe(_ =>
                {
                    OnDestroyEffect();
                })
                .AddTo(_target);
        }
    }

    /// <summary>
    /// Both subscriptions are disposed first, so the other path cannot call Destroy a second time.
    /// </summary>
    private void OnDestroyEffect()
    {
        _lifeCheck?.Dispose();
        _timeCheck?.Dispose();
        Destroy(this.gameObject);
    }
}
