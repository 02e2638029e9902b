/*
 * A named, disposable timer that receives DateTime values as an observer and reports its reset,
 * enabled and disposed state.
 */
namespace PelvaZo.Services.Timers
{
    public interface ISupervisedTimer : IObserver<DateTime>, IDisposable
    {
        bool AutoReset { get; }

        bool Enabled { get; }

        bool Disposed { get; }

        string Name { get; }
    }
}
