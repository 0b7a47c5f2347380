/*
 * Internal callbacks through which the per-source observers of CombineLatest, ZipLatest and Zip
 * report back to their parent operator, identifying the source by index. The file also declares
 * delegate types for three- and four-argument result selectors.
 */
using System;

namespace UniRx.Operators
{
    public delegate TR CombineLatestFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);
    public delegate TR CombineLatestFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

    /// <summary>
    /// Publish and Done take the index of the source that produced a value or finished. Fail takes
    /// only the error, so it does not identify a source.
    /// </summary>
    internal interface ICombineLatestObservable
    {
        void Publish(int index);
        void Fail(Exception error);
        void Done(int index);
    }

    /// <summary>
    /// Takes a filter over the projected type and returns a new observable of that same type.
    /// </summary>
    internal interface ISelect<TR>
    {
        IObservable<TR> CombinePredicate(Func<TR, bool> predicate);
    }

    internal interface IZipLatestObservable
    {
        void Publish(int index);
        void Fail(Exception error);
        void Done(int index);
    }

    /// <summary>
    /// Zip uses Dequeue instead of Publish, consuming one queued value from the indexed source.
    /// </summary>
    internal interface IZipObservable
    {
        void Dequeue(int index);
        void Fail(Exception error);
        void Done(int index);
    }

    public delegate TR ZipFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);
    public delegate TR ZipFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
    public delegate TR ZipLatestFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);
    public delegate TR ZipLatestFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
