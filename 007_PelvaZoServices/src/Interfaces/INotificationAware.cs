/*
 * Implemented by objects that receive Prism NavigationParameters on notify and expose an
 * auto-dismiss command and a closed-by-user flag.
 */
using Prism.Commands;
using Prism.Regions;

namespace PelvaZo.Services.Interfaces
{
    public interface INotificationAware
    {
        void OnNotify(NavigationParameters parameters);
        bool ClosedByUserInteraction { get; }
        DelegateCommand AutoDismissedCommand { get; }
    }
}
