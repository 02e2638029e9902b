using System;

namespace PelvaZo.Services.Helpers;

/// <summary>
/// Provides extension methods for working with observables and observers.
/// </summary>
public static class ObserverExtensions
{
    // Implementation of IObserver<T> using provided delegates
    private class Observer<T> : IObserver<T>
    {
        /// <summary>
        /// Any handler may be null, and that event is then ignored.
        /// </summary>
        private readonly Action<T>? _onNext;
        private readonly Action<Exception>? _onError;
        private readonly Action? _onCompleted;

        public Observer(Action<T>? onNext, Action<Exception>? onError, Action? onCompleted)
        {
            _onNext = onNext;
            _onError = onError;
            _onCompleted = onCompleted;
        }

        public void OnCompleted()
        {
            _onCompleted?.Invoke();
        }

        public void OnError(Exception error)
        {
            // Without an onError handler, errors are dropped without any effect.
            _onError?.Invoke(error);
        }

        public void OnNext(T value)
        {
            _onNext?.Invoke(value);
        }
    }

    /// <summary>
    /// Creates an <see cref="IObserver{T}"/> using provided actions for onNext, onError, and onCompleted.
    /// </summary>
    /// <typeparam name="T">The type of objects being observed.</typeparam>
    /// <param name="onNext">The action to invoke when a new value is produced.</param>
    /// <param name="onError">The action to invoke when an error occurs.</param>
    /// <param name="onCompleted">The action to invoke when the sequence completes.</param>
    /// <returns>
    /// An <see cref="IObserver{T}"/> that invokes the provided actions when corresponding events occur.
    /// </returns>
    public static IObserver<T> ToObserver<T>(this Action<T>? onNext, Action<Exception>? onError = null, Action? onCompleted = null)
    {
        // A null onNext is accepted and gives an observer that ignores values.
        return new Observer<T>(onNext, onError, onCompleted);
    }

    /// <summary>
    /// Disposable wrapper that runs an unsubscribe action.
    /// </summary>
    private class Subscription : IDisposable
    {
        private readonly Action? _unsubscribe;

        public Subscription(Action? unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        public void Dispose()
        {
            // Each Dispose call runs the action again. A null action makes Dispose do nothing.
            _unsubscribe?.Invoke();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Converts an <see cref="Action"/> into an <see cref="IDisposable"/> that will invoke the action
    /// when disposed.
    /// </summary>
    /// <param name="dispose">The action to invoke when the subscription is disposed.</param>
    /// <returns>
    /// An <see cref="IDisposable"/> instance that invokes the provided action when disposed.
    /// </returns>
    public static IDisposable ToDisposable(this Action dispose)
    {
        // The action is invoked on Dispose, not when the wrapper is created.
        return new Subscription(dispose);
    }
}
