// Stand-in for the part of UniRx that ParticleLifeChecker calls: a game-time timer, Where, Subscribe, a per-frame value watch and AddTo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public struct Unit
    {
    }

    public static class Observable
    {
        // One value once that much game time has passed, then complete.
        public static IObservable<long> Timer(TimeSpan dueTime) => new Source<long>(observer =>
        {
            float at = Time.time + (float)dueTime.TotalSeconds;
            return Host.Every(() =>
            {
                if (Time.time < at)
                {
                    return true;
                }
                observer.OnNext(0);
                observer.OnCompleted();
                return false;
            });
        });

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => new Source<T>(observer =>
            source.Subscribe(new Observer<T>(value =>
            {
                if (predicate(value))
                {
                    observer.OnNext(value);
                }
            }, observer.OnCompleted)));

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => source.Subscribe(new Observer<T>(onNext, () => { }));

        // Gives the first value at once, then each change seen once a frame; ends when the source is destroyed.
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector) where TSource : class => new Source<TProperty>(observer =>
        {
            var last = propertySelector(source);
            observer.OnNext(last);
            return Host.Every(() =>
            {
                if (source is UnityEngine.Object unityObject && unityObject == null)
                {
                    observer.OnCompleted();
                    return false;
                }
                var value = propertySelector(source);
                if (!EqualityComparer<TProperty>.Default.Equals(value, last))
                {
                    last = value;
                    observer.OnNext(value);
                }
                return true;
            });
        });

        // Disposed when the component's GameObject is destroyed.
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            var owner = component.gameObject;
            Host.Every(() =>
            {
                if (owner)
                {
                    return true;
                }
                disposable.Dispose();
                return false;
            });
            return disposable;
        }

        private class Source<T> : IObservable<T>
        {
            private readonly Func<IObserver<T>, IDisposable> _subscribe;

            public Source(Func<IObserver<T>, IDisposable> subscribe)
            {
                _subscribe = subscribe;
            }

            public IDisposable Subscribe(IObserver<T> observer) => _subscribe(observer);
        }

        private class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _onNext;
            private readonly Action _onCompleted;

            public Observer(Action<T> onNext, Action onCompleted)
            {
                _onNext = onNext;
                _onCompleted = onCompleted;
            }

            public void OnNext(T value) => _onNext(value);

            public void OnError(Exception error) => throw error;

            public void OnCompleted() => _onCompleted();
        }
    }
}
