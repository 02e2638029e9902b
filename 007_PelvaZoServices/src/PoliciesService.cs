/*
 * Exposes a policies controller's settings as cached properties and change events. The controller
 * arrives through the NewServiceContextCreated event when the policies controller id is reported.
 * Until then _policiesController is null, and no setter or pass-through member can be used.
 * Setters send a value to the controller only when it differs from the cached field, and they
 * leave the field unchanged. OnConfigOptionsChanged is where a new value is stored and the
 * matching event is raised, so a getter shows a new value only after that handler has run.
 * Passwords and OS state are read live from the controller.
 */
using System;
using System.Text.Json;
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

public partial class PoliciesService : IPoliciesService
{
    private readonly ILogger<PoliciesService> _logger;
    /// <summary>
    /// Null until OnNewServiceContextCreated resolves it. Each later context for the policies
    /// controller id replaces it.
    /// </summary>
    private IPoliciesControllerX _policiesController;

    /// <summary>
    /// Local copies that the getters return and the setters compare against. OnConfigOptionsChanged
    /// writes them; the setters never do.
    /// </summary>
    private bool _showSystemTrayNotification;
    private uint _closeNotifyTimeout;
    private bool _enableContextMenu;
    private bool _notifyWhenFullUpdatesAvailable;
    private bool _useProxyServer;
    private bool _proxyNeedAuth;
    private string _proxyServer;
    private string _proxyUserName;
    private uint _proxyPort;
    private bool _warnWhenDefsAreOutOfDate;
    private bool _autoStartService;
    private uint _protectedAreas;
    private bool _restrictAccess;
    private string _displayLanguage;
    private bool _showRealTimeNotification;
    private bool _useAlternateURLs;
    private bool _tamperProtection;

    public PoliciesService(IValreTec valreTec, IUnsubscriptionService unsubscriptionService, ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<PoliciesService>();

        // No controller exists yet at construction. It comes from this event, whose handler
        // filters by controller id.
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        // UnsubscribeViewModels is handed to the unsubscription service under the key
        // "PoliciesService".
        unsubscriptionService.RegisterForUnsubscription("PoliciesService", UnsubscribeViewModels);
    }

    //policies config service
    public event Action<bool> AutoStartServiceChanged;
    /// <summary>
    /// This is the only event that carries no value. It fires on every ClientConfig notification,
    /// with no comparison.
    /// </summary>
    public event Action ClientConfigChanged;
    public event Action<uint> CloseNotifyChanged;
    public event Action<string> DisplayLanguageChanged;
    public event Action<bool> EnableContextMenuChanged;
    public event Action<bool> FirewallStateChanged;
    public event Action<bool> NotifyWhenFullUpdatesAvailableChanged;
    /// <summary>
    /// Raised on every Password notification without comparison, because no password is cached.
    /// </summary>
    public event Action<string> PasswordChanged;
    public event Action<uint> ProtectedAreasChanged;
    public event Action<bool> ProxyNeedAuthChanged;
    public event Action<string> ProxyPasswordChanged;
    public event Action<uint> ProxyPortChanged;
    public event Action<string> ProxyServerChanged;
    public event Action<string> ProxyUserNameChanged;
    public event Action<bool> RestrictAccessChanged;
    public event Action<bool> SharedDeviceStateChanged;
    public event Action<bool> ShowRealTimeNotificationChanged;
    public event Action<bool> ShowSystemTrayNotificationChanged;
    public event Action<bool> TamperProtectionChanged;
    public event Action<bool> UseAlternateURLsChanged;
    public event Action<bool> UseProxyServerChanged;
    /// <summary>
    /// Raised for the WarnWhenDefsAreOutOfDate option.
    /// </summary>
    public event Action<bool> WarnWhenDeffsAreOutOfDateChanged;

    public bool ShowSystemTrayNotification
    {
        get => _showSystemTrayNotification;
        set
        {
            // Example: with the cache false, setting true sends true to the controller, but the
            // getter still returns false until OnConfigOptionsChanged stores true. Setting false
            // while the cache is still false makes no controller call at all.
            if (_showSystemTrayNotification != value)
            {
                _policiesController.ShowSystemTrayNotification = value;
            }
        }
    }

    public uint CloseNotifyTimeout
    {
        get => _closeNotifyTimeout;
        set
        {
            if (_closeNotifyTimeout != value)
            {
                // Same compare-then-forward rule: CloseNotifyTimeout keeps its old value until a
                // CloseNotifyTimeout notification updates the cache.
                _policiesController.CloseNotifyTimeout = value;
            }
        }
    }

    public bool EnableContextMenu
    {
        get => _enableContextMenu;
        set
        {
            if (_enableContextMenu != value)
            {
                _policiesController.EnableContextMenu = value;
            }
        }
    }

    public bool NotifyWhenFullUpdatesAvailable
    {
        get => _notifyWhenFullUpdatesAvailable;
        set
        {
            if (_notifyWhenFullUpdatesAvailable != value)
            {
                _policiesController.NotifyWhenFullUpdatesAvailable = value;
            }
        }
    }

    public bool UseProxyServer
    {
        get => _useProxyServer;
        set
        {
            if (_useProxyServer != value)
            {
                _policiesController.UseProxyServer = value;
            }
        }
    }

    public bool ProxyNeedAuth
    {
        get => _proxyNeedAuth;
        set
        {
            if (_proxyNeedAuth != value)
            {
                _policiesController.ProxyNeedAuth = value;
            }
        }
    }

    public string ProxyServer
    {
        get => _proxyServer;
        set
        {
            // String != compares contents, so null and "" count as different values; switching
            // between them is forwarded.
            if (_proxyServer != value)
            {
                _policiesController.ProxyServer = value;
            }
        }
    }

    public string ProxyUserName
    {
        get => _proxyUserName;
        set
        {
            if (_proxyUserName != value)
            {
                _policiesController.ProxyUserName = value;
            }
        }
    }

    //no need to cache as no get event to store locally
    public string ProxyPassword
    {
        // Every read goes to the controller, so there is no local copy to go stale.
        get
        {
            return _policiesController.ProxyPassword;
        }

        set
        {
            // Always forwarded, even when the value is unchanged, because there is no cached value
            // to compare against.
            _policiesController.ProxyPassword = value;
        }
    }

    public uint ProxyPort
    {
        get => _proxyPort;
        set
        {
            if (_proxyPort != value)
            {
                // Zero is forwarded like any other port; no range check happens here.
                _policiesController.ProxyPort = value;
            }
        }
    }

    public bool WarnWhenDefsAreOutOfDate
    {
        get => _warnWhenDefsAreOutOfDate;
        set
        {
            if (_warnWhenDefsAreOutOfDate != value)
            {
                _policiesController.WarnWhenDefsAreOutOfDate = value;
            }
        }
    }

    public bool AutoStartService
    {
        get => _autoStartService;
        set
        {
            if (_autoStartService != value)
            {
                _policiesController.AutoStartService = value;
            }
        }
    }

    //no need to cache as no get event to store locally
    public string Password
    {
        // Read live from the controller and written without comparison, the same as ProxyPassword.
        get => _policiesController.Password;

        set
        {
            _policiesController.Password = value;
        }

    }

    public uint ProtectedAreas
    {
        get => _protectedAreas;
        set
        {
            if (_protectedAreas != value)
            {
                // The whole uint is compared, so a change in any single bit forwards the full
                // value.
                _policiesController.ProtectedAreas = value;
            }
        }
    }

    public bool RestrictAccess
    {
        get => _restrictAccess;
        set
        {
            if (_restrictAccess != value)
            {
                _policiesController.RestrictAccess = value;
            }
        }
    }

    public string DisplayLanguage
    {
        get => _displayLanguage;
        set
        {
            if (_displayLanguage != value)
            {
                // The language string goes to the controller as is, with no validation or
                // normalization here.
                _policiesController.DisplayLanguage = value;
            }
        }
    }

    public bool ShowRealTimeNotification
    {
        get => _showRealTimeNotification;
        set
        {
            if (_showRealTimeNotification != value)
            {
                _policiesController.ShowRealTimeNotification = value;
            }
        }
    }

    /// <summary>
    /// Read-only and uncached; each access queries the controller.
    /// </summary>
    public uint RealTimeNotificationWait => _policiesController.RealTimeNotificationWait;

    public bool UseAlternateURLs
    {
        get => _useAlternateURLs;
        set
        {
            if (_useAlternateURLs != value)
            {
                _policiesController.UseAlternateURLs = value;
            }
        }
    }

    public bool TamperProtection
    {
        get => _tamperProtection;
        set
        {
            if (_tamperProtection != value)
            {
                _policiesController.TamperProtection = value;
            }
        }
    }

    //no need to cache as no OS event to store locally
    public string WindowsUpdates => _policiesController.GetWindowsUpdates;
    /// <summary>
    /// These four members, along with WindowsUpdates, query the controller on each access.
    /// FirewallStateChanged and SharedDeviceStateChanged signal changes but refresh no cache here.
    /// </summary>
    public bool IsFirewallEnabled => _policiesController.IsFirewallEnabled;
    public bool IsWindowsUpdateEnabled => _policiesController.IsWindowsUpdateEnabled;
    public bool IsSharedDevice => _policiesController.IsSharedDevice;
    public string AntiVirusPrograms => _policiesController.AntiVirusPrograms;

    /// <summary>
    /// Password checking and per-client storage are passed straight to the controller. Their
    /// results and failures come from the controller unchanged.
    /// </summary>
    public bool CheckPassword(string password) => _policiesController.CheckPassword(password);
    public void SaveClientData(string clientID, string clientData) => _policiesController.SaveClientData(clientID, clientData);
    public string LoadClientData(string clientID) => _policiesController.LoadClientData(clientID);

    /// <summary>
    /// Turns the controller's Wi-Fi adapter JSON into an object, or returns an empty
    /// ServiceWifiAdapters if any exception occurs.
    /// </summary>
    public ServiceWifiAdapters QueryWifiAdapters()
    {
        try
        {
            // Property names match case-insensitively, so "wifiAdapters" fills WifiAdapters. If
            // the property is missing from the JSON, the empty array from the default constructor
            // stays. The JSON literal null returns null rather than throwing.
            return JsonSerializer.Deserialize<ServiceWifiAdapters>(_policiesController.WifiAdapters, new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });
        }
        catch (Exception ex)
        {
            // A null or malformed JSON string, or any exception while reading the controller's
            // WifiAdapters, is logged here and does not reach the caller.
            _logger.Warning(ex, "Error getting Wi-fi adapters from PoliciesController");
            // The fallback has a zero-length adapter array, not null.
            return new ServiceWifiAdapters();
        }
    }
    /// <summary>
    /// The helper cannot name these events itself. For each of the 22 events it therefore gets the
    /// current delegate and a lambda that applies -= to that event from inside this class.
    /// </summary>
    private void UnsubscribeViewModels()
    {
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AutoStartServiceChanged, del => AutoStartServiceChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ClientConfigChanged, del => ClientConfigChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(CloseNotifyChanged, del => CloseNotifyChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DisplayLanguageChanged, del => DisplayLanguageChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EnableContextMenuChanged, del => EnableContextMenuChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(FirewallStateChanged, del => FirewallStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(NotifyWhenFullUpdatesAvailableChanged, del => NotifyWhenFullUpdatesAvailableChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PasswordChanged, del => PasswordChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectedAreasChanged, del => ProtectedAreasChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProxyNeedAuthChanged, del => ProxyNeedAuthChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProxyPasswordChanged, del => ProxyPasswordChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProxyPortChanged, del => ProxyPortChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProxyServerChanged, del => ProxyServerChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProxyUserNameChanged, del => ProxyUserNameChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(RestrictAccessChanged, del => RestrictAccessChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(SharedDeviceStateChanged, del => SharedDeviceStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ShowRealTimeNotificationChanged, del => ShowRealTimeNotificationChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ShowSystemTrayNotificationChanged, del => ShowSystemTrayNotificationChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(TamperProtectionChanged, del => TamperProtectionChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(UseAlternateURLsChanged, del => UseAlternateURLsChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(UseProxyServerChanged, del => UseProxyServerChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(WarnWhenDeffsAreOutOfDateChanged, del => WarnWhenDeffsAreOutOfDateChanged -= del);
    }

    private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
    {
        // The handler is called for every context creation but acts only for the policies
        // controller id.
        if (controllerId != _ControllerId.ControllerId_PoliciesController)
        {
            return;
        }

        // The controller is assigned before Init() runs. A later context with the same id replaces
        // it and runs Init again.
        _policiesController = resolverContext.Resolve<IPoliciesControllerX>();
        Init();

        _logger.Info("PoliciesService initialized.");
    }

    /// <summary>
    /// Applies one controller notification. The boxed value must be exactly the type each case
    /// casts to (bool, uint or string), because unboxing to any other type throws
    /// InvalidCastException. Options with no case are ignored.
    /// </summary>
    private void OnConfigOptionsChanged(_PoliciesConfigOptions option, object value)
    {
        switch (option)
        {
            case _PoliciesConfigOptions.PoliciesConfigOptions_ShowSystemTrayNotification:

                // Each cached case stores the value before raising its event, so a handler that
                // reads the property sees the new value. An equal value raises nothing, so
                // repeated notifications stay silent.
                if (_showSystemTrayNotification != (bool)value)
                {
                    _showSystemTrayNotification = (bool)value;
                    ShowSystemTrayNotificationChanged?.Invoke(_showSystemTrayNotification);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_CloseNotifyTimeout:

                // Example: with the cache at 30, a boxed uint 30 raises no event. A boxed uint 60
                // sets the cache to 60 and raises CloseNotifyChanged(60). A boxed int 60 would
                // throw at the unbox.
                if (_closeNotifyTimeout != (uint)value)
                {
                    _closeNotifyTimeout = (uint)value;
                    CloseNotifyChanged?.Invoke(_closeNotifyTimeout);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_EnableContextMenu:

                if (_enableContextMenu != (bool)value)
                {
                    _enableContextMenu = (bool)value;
                    EnableContextMenuChanged?.Invoke(_enableContextMenu);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_NotifyWhenFullUpdatesAvailable:

                if (_notifyWhenFullUpdatesAvailable != (bool)value)
                {
                    _notifyWhenFullUpdatesAvailable = (bool)value;
                    NotifyWhenFullUpdatesAvailableChanged?.Invoke(_notifyWhenFullUpdatesAvailable);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_UseProxyServer:

                if (_useProxyServer != (bool)value)
                {
                    _useProxyServer = (bool)value;
                    UseProxyServerChanged?.Invoke(_useProxyServer);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProxyNeedAuth:

                if (_proxyNeedAuth != (bool)value)
                {
                    _proxyNeedAuth = (bool)value;
                    ProxyNeedAuthChanged?.Invoke(_proxyNeedAuth);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProxyUserName:

                // (string)null is a valid cast, so a null user name is stored and raised whenever
                // the cache held a non-null name.
                if (_proxyUserName != (string)value)
                {
                    _proxyUserName = (string)value;
                    ProxyUserNameChanged?.Invoke(_proxyUserName);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProxyPassword:
                // Nothing is cached, so the event fires on every notification, even when the
                // password is unchanged.
                ProxyPasswordChanged?.Invoke((string)value);
                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProxyServer:

                if (_proxyServer != (string)value)
                {
                    _proxyServer = (string)value;
                    ProxyServerChanged?.Invoke(_proxyServer);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProxyPort:

                if (_proxyPort != (uint)value)
                {
                    _proxyPort = (uint)value;
                    ProxyPortChanged?.Invoke(_proxyPort);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_WarnWhenDefsAreOutOfDate:

                if (_warnWhenDefsAreOutOfDate != (bool)value)
                {
                    _warnWhenDefsAreOutOfDate = (bool)value;
                    // Raises WarnWhenDeffsAreOutOfDateChanged, the event declared for this option.
                    WarnWhenDeffsAreOutOfDateChanged?.Invoke(_warnWhenDefsAreOutOfDate);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_AutoStartService:

                if (_autoStartService != (bool)value)
                {
                    _autoStartService = (bool)value;
                    AutoStartServiceChanged?.Invoke(_autoStartService);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_Password:
                // Like ProxyPassword, this is passed through on every notification and never
                // stored.
                PasswordChanged?.Invoke((string)value);
                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ProtectedAreas:

                if (_protectedAreas != (uint)value)
                {
                    _protectedAreas = (uint)value;
                    ProtectedAreasChanged?.Invoke(_protectedAreas);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_RestrictAccess:

                if (_restrictAccess != (bool)value)
                {
                    _restrictAccess = (bool)value;
                    RestrictAccessChanged?.Invoke(_restrictAccess);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_DisplayLanguage:

                if (_displayLanguage != (string)value)
                {
                    _displayLanguage = (string)value;
                    DisplayLanguageChanged?.Invoke(_displayLanguage);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ShowRealTimeNotification:
                if (_showRealTimeNotification != (bool)value)
                {
                    _showRealTimeNotification = (bool)value;
                    ShowRealTimeNotificationChanged?.Invoke(_showRealTimeNotification);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_UseAlternateURLs:

                if (_useAlternateURLs != (bool)value)
                {
                    _useAlternateURLs = (bool)value;
                    UseAlternateURLsChanged?.Invoke(_useAlternateURLs);
                }

                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_ClientConfig:
                // The value is ignored, so subscribers get no data from this event itself.
                ClientConfigChanged?.Invoke();
                break;

            case _PoliciesConfigOptions.PoliciesConfigOptions_TamperProtection:
                if (_tamperProtection != (bool)value)
                {
                    _tamperProtection = (bool)value;
                    TamperProtectionChanged?.Invoke(_tamperProtection);
                }

                break;
        }
    }

    /// <summary>
    /// Forwarded without caching or comparison, so subscribers receive every notification,
    /// including repeats of the same state. IsSharedDevice still reads the controller
    /// independently.
    /// </summary>
    private void OnSharedDeviceStateChanged(bool enabled) => SharedDeviceStateChanged?.Invoke(enabled);
    /// <summary>
    /// Firewall state is forwarded the same way. IsFirewallEnabled queries the controller
    /// separately.
    /// </summary>
    private void OnFirewallStateChanged(bool enabled) => FirewallStateChanged?.Invoke(enabled);
}
