/*
 * Reads and writes policy and configuration values. Most are get-set properties paired with a
 * Changed event that carries the same value type. Proxy, password, notification, language and
 * protection settings can be set. Firewall, Windows Update, shared-device and antivirus
 * information can only be read. The interface also checks a candidate password, stores and loads
 * data strings keyed by client id, and queries Wi-Fi adapters.
 */
using System;
namespace PelvaZo.Services.Interfaces
{
    public interface IPoliciesService
    {
        event Action<bool> AutoStartServiceChanged;
        event Action ClientConfigChanged;
        event Action<uint> CloseNotifyChanged; // value is in milliseconds
        event Action<string> DisplayLanguageChanged;
        event Action<bool> EnableContextMenuChanged;
        event Action<bool> FirewallStateChanged;
        event Action<bool> NotifyWhenFullUpdatesAvailableChanged;
        event Action<string> PasswordChanged;
        event Action<uint> ProtectedAreasChanged;
        event Action<bool> ProxyNeedAuthChanged;
        event Action<string> ProxyPasswordChanged;
        event Action<uint> ProxyPortChanged;
        event Action<string> ProxyServerChanged;
        event Action<string> ProxyUserNameChanged;
        event Action<bool> RestrictAccessChanged;
        event Action<bool> SharedDeviceStateChanged;
        event Action<bool> ShowRealTimeNotificationChanged;
        event Action<bool> ShowSystemTrayNotificationChanged;
        event Action<bool> TamperProtectionChanged;
        event Action<bool> UseAlternateURLsChanged;
        event Action<bool> UseProxyServerChanged;
        event Action<bool> WarnWhenDeffsAreOutOfDateChanged;
        bool ShowSystemTrayNotification { get; set; }
        uint CloseNotifyTimeout { get; set; } // value is in milliseconds
        bool EnableContextMenu { get; set; }
        bool NotifyWhenFullUpdatesAvailable { get; set; }
        bool UseProxyServer { get; set; }
        bool ProxyNeedAuth { get; set; }
        string ProxyServer { get; set; }
        string ProxyUserName { get; set; }
        string ProxyPassword { get; set; }
        uint ProxyPort { get; set; }
        bool WarnWhenDefsAreOutOfDate { get; set; }
        bool AutoStartService { get; set; }
        string Password { get; set; }
        uint ProtectedAreas { get; set; }
        bool RestrictAccess { get; set; }
        string DisplayLanguage { get; set; }
        bool ShowRealTimeNotification { get; set; }
        /// <summary>
        /// Read-only, with no Changed event, unlike ShowRealTimeNotification beside it.
        /// </summary>
        uint RealTimeNotificationWait { get; }
        bool UseAlternateURLs { get; set; }
        bool TamperProtection { get; set; }
        string WindowsUpdates { get; }
        /// <summary>
        /// Read-only here, although FirewallStateChanged reports its changes, so callers subscribe
        /// to follow it rather than set it.
        /// </summary>
        bool IsFirewallEnabled { get; }
        bool IsWindowsUpdateEnabled { get; }
        /// <summary>
        /// Also read-only; SharedDeviceStateChanged is how callers follow it.
        /// </summary>
        bool IsSharedDevice { get; }
        string AntiVirusPrograms { get; }

        /// <summary>
        /// Returns only a bool for the given password, so a caller can check a value without
        /// reading Password.
        /// </summary>
        bool CheckPassword(string password);
        /// <summary>
        /// Client data is saved as a string keyed by clientID. LoadClientData takes the same key to
        /// read the data back.
        /// </summary>
        void SaveClientData(string clientID, string clientData);
        string LoadClientData(string clientID);
        ServiceWifiAdapters QueryWifiAdapters();
    }
}
