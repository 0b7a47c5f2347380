/*
 * Enumerations that UniRx uses for count change status, which frame phase to count, when
 * main-thread dispatch runs, and the kind of a notification.
 */
using System;

namespace UniRx
{
    public enum CountChangedStatus
    {
        Increment,
        Decrement,
        Empty,
        Max,
    }

    public enum FrameCountType
    {
        Update,
        FixedUpdate,
        EndOfFrame,
    }

    public enum MainThreadDispatchType
    {
        Update,
        FixedUpdate,
        EndOfFrame,
        GameObjectUpdate,
        LateUpdate,
        /// <summary>
        /// AfterUpdate is marked obsolete, so any use of it raises a compiler warning.
        /// </summary>
        [Obsolete]
        AfterUpdate,
    }

    public enum NotificationKind
    {
        OnNext,
        OnError,
        OnCompleted,
    }
}
