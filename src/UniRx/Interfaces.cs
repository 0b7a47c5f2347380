/*
 * Declares the core contracts of UniRx: its own observable and observer pair, reactive properties
 * and commands, sync and async message brokers, and schedulers with optional long-running,
 * periodic and queueing abilities. Because they live in the UniRx namespace, these are separate
 * types from the System interfaces of the same names. The file contains declarations only, with no
 * behavior.
 */
using System;
using System.Collections;

namespace UniRx
{
    public interface IAsyncMessagePublisher
    {
        IObservable<Unit> PublishAsync<T>(T message);
    }

    public interface IAsyncMessageReceiver
    {
        IDisposable Subscribe<T>(Func<T, IObservable<Unit>> asyncMessageReceiver);
    }

    /// <summary>
    /// Unlike IReactiveCommand, the async command's subscribers return an observable of Unit, and
    /// Execute returns a disposable instead of a bool.
    /// </summary>
    public interface IAsyncReactiveCommand<T>
    {
        IReadOnlyReactiveProperty<bool> CanExecute { get; }
        IDisposable Execute(T parameter);
        IDisposable Subscribe(Func<T, IObservable<Unit>> asyncAction);
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    /// <summary>
    /// Connect starts the shared subscription to the source, and disposing its result disconnects
    /// it.
    /// </summary>
    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    /// <summary>
    /// This interface is internal, so only code in the same assembly can see it.
    /// </summary>
    internal interface ICustomYieldInstructionErrorHandler
    {
        bool HasError { get; }
        Exception Error { get; }
        bool IsReThrowOnError { get; }
        void ForceDisableRethrowOnError();
        void ForceEnableRethrowOnError();
    }

    public interface IEventPattern<TSender, TEventArgs>
    {
        TSender Sender { get; }
        TEventArgs EventArgs { get; }
    }

    public interface IGroupedObservable<TKey, TElement> : IObservable<TElement>
    {
        TKey Key { get; }
    }

    public interface IMessagePublisher
    {
        void Publish<T>(T message);
    }

    public interface IMessageReceiver
    {
        IObservable<T> Receive<T>();
    }

    public interface IObservable<T>
    {
        /// <summary>
        /// Disposing the returned value ends that subscription.
        /// </summary>
        IDisposable Subscribe(IObserver<T> observer);
    }

    /// <summary>
    /// Under the Rx grammar, OnNext may be called any number of times, followed by at most one
    /// OnError or OnCompleted.
    /// </summary>
    public interface IObserver<T>
    {
        void OnCompleted();
        void OnError(Exception error);
        void OnNext(T value);
    }

    public interface IOptimizedObservable<T> : IObservable<T>
    {
        bool IsRequiredSubscribeOnCurrentThread();
    }

    public interface IProgress<T>
    {
        void Report(T value);
    }

    public interface IReactiveCommand<T> : IObservable<T>
    {
        IReadOnlyReactiveProperty<bool> CanExecute { get; }
        bool Execute(T parameter);
    }

    /// <summary>
    /// The new keyword hides the read-only Value so that a setter can be added.
    /// </summary>
    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IObservable<T>
    {
        new T Value { get; set; }
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
        bool HasValue { get; }
    }

    /// <summary>
    /// Now is the scheduler's clock. The dueTime overload delays the action, and disposing the
    /// returned value cancels it.
    /// </summary>
    public interface IScheduler
    {
        DateTimeOffset Now { get; }
        IDisposable Schedule(Action action);
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public interface ISchedulerLongRunning
    {
        IDisposable ScheduleLongRunning(Action<ICancelable> action);
    }

    public interface ISchedulerPeriodic
    {
        IDisposable SchedulePeriodic(TimeSpan period, Action action);
    }

    public interface ISchedulerQueueing
    {
        /// <summary>
        /// The caller passes its own state and cancel token instead of receiving a disposable back.
        /// </summary>
        void ScheduleQueueing<T>(ICancelable cancel, T state, Action<T> action);
    }

    public interface IStructuralComparable
    {
        /// <summary>
        /// The comparison uses the supplied comparer for the elements rather than their default
        /// ordering.
        /// </summary>
        int CompareTo(object other, IComparer comparer);
    }

    internal interface ITuple
    {
        /// <summary>
        /// ToString is the only member this interface declares.
        /// </summary>
        string ToString();
    }
}
