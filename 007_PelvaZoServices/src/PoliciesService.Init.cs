/*
 * Copies the policies controller's current values into this service's cached fields, then
 * subscribes handlers for changes to configuration options, the firewall state and the shared
 * device state. The cached values are a snapshot taken at the moment of the call, and later policy
 * changes reach them only through the handlers.
 */
namespace PelvaZo.Services;

public partial class PoliciesService
{
    /// <summary>
    /// Fills the cache from the new policies controller and subscribes to its changes.
    /// </summary>
    private void Init()
    {
        _showSystemTrayNotification = _policiesController.ShowSystemTrayNotification;
        _closeNotifyTimeout = _policiesController.CloseNotifyTimeout;
        _enableContextMenu = _policiesController.EnableContextMenu;
        _notifyWhenFullUpdatesAvailable = _policiesController.NotifyWhenFullUpdatesAvailable;
        _useProxyServer = _policiesController.UseProxyServer;
        _proxyNeedAuth = _policiesController.ProxyNeedAuth;
        _proxyServer = _policiesController.ProxyServer;
        _proxyUserName = _policiesController.ProxyUserName;
        _proxyPort = _policiesController.ProxyPort;
        _warnWhenDefsAreOutOfDate = _policiesController.WarnWhenDefsAreOutOfDate;
        _autoStartService = _policiesController.AutoStartService;
        _protectedAreas = _policiesController.ProtectedAreas;
        _restrictAccess = _policiesController.RestrictAccess;
        _displayLanguage = _policiesController.DisplayLanguage;
        _showRealTimeNotification = _policiesController.ShowRealTimeNotification;
        _useAlternateURLs = _policiesController.UseAlternateURLs;
        _tamperProtection = _policiesController.TamperProtection;

        // The handlers are subscribed after the cache is filled, so none of them runs before the
        // fields hold the controller's values. A second call would attach every handler twice.
        _policiesController.ConfigOptionChanged += OnConfigOptionsChanged;
        _policiesController.FirewallStateChanged += OnFirewallStateChanged;
        _policiesController.SharedDeviceStateChanged += OnSharedDeviceStateChanged;
    }
}
