namespace PelvaZo.Core.Extensions;

using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Allows rate limit delegates and also force executing the last call if attempts happen within the delay.
/// For example, in the case of sliders "Sort of"-live update functionality.
/// </summary>
public static class DelegateExtensions
{
    /// <summary>
    /// Each call restarts the wait; only the last call within the delay runs the action, on the
    /// thread pool. Example: calls at 0, 100 and 200 ms with a 300 ms delay run the action once,
    /// near 500 ms.
    /// </summary>
    public static Action Debounce(this Action action, TimeSpan delay, Action<Exception> onException = null)
    {
        var latestCall = 0L;

        return () =>
        {
            var thisCall = Interlocked.Increment(ref latestCall);

            Task.Delay(delay).ContinueWith(_ =>
            {
                // A newer call has taken over, so this one is dropped.
                if (Interlocked.Read(ref latestCall) != thisCall)
                {
                    return;
                }

                try
                {
                    action();
                }
                catch (Exception ex) when (onException != null)
                {
                    onException(ex);
                }
            }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
        };
    }

    /// <summary>
    /// Async form: the returned task of a superseded call completes without running func.
    /// </summary>
    public static Func<Task> DebounceAsync(this Func<Task> func, TimeSpan delay)
    {
        var latestCall = 0L;

        return async () =>
        {
            var thisCall = Interlocked.Increment(ref latestCall);

            await Task.Delay(delay).ConfigureAwait(false);

            if (Interlocked.Read(ref latestCall) != thisCall)
            {
                return;
            }

            await func();
        };
    }
}
