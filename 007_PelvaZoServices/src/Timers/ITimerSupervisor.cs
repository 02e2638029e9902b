/*
 * Publishes DateTime values to observers, with a call to notify them, and is disposable.
 */
namespace PelvaZo.Services.Timers
{
    public interface ITimerSupervisor : IObservable<DateTime>, IDisposable
    {
        void NotifyObservers();
    }
}
