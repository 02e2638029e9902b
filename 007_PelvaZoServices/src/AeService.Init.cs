/*
 * Resets this service's cached protected apps and exploits from the current AE controller by
 * reloading each ID the controller reports. It then attaches the service's handlers to every
 * controller event, so later changes reach the service.
 */
namespace PelvaZo.Services;

public partial class AeService
{
    /// <summary>
    /// Loads the protected apps and detected exploits of the new AE controller and subscribes to
    /// its events.
    /// </summary>
    private void Init()
    {
        _protectedApps.Clear();
        // A null ID list is read as empty, which leaves the cache cleared.
        foreach (var id in _aeController.GetProtectedAppIDs() ?? [])
        {
            LoadProtectedApp(id);
        }

        _exploits.Clear();
        foreach (var id in _aeController.GetExploitIDs() ?? [])
        {
            LoadExploit(id);
        }

        // Each call adds the handlers again, so two calls on one controller deliver every event
        // twice.
        _aeController.StateChanged += OnStateChanged;
        _aeController.StatusChanged += OnStatusChanged;
        _aeController.ExclusionNotification += OnExclusionNotification;
        _aeController.BlockCountNofitication += OnBlockCountNotification;
        _aeController.ExploitBlockNotificationV2 += OnExploitBlockNotificationV2;
        _aeController.ProtectedAppNotification += OnProtectedAppNotification;
        _aeController.OptionChanged += OnOptionChanged;
        _aeController.ExploitListNotification += OnExploitListNotification;
        _aeController.DoCollectBrowserCacheFiles += OnDoCollectBrowserCacheFiles;
    }
}
