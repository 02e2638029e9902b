/*
 * Receives fifteen VPN-related callbacks from a COM event source and forwards each to its own
 * delegate field, passing the arguments through unchanged. A callback whose delegate is null
 * returns without doing anything, so a helper answers only the events whose delegates were
 * assigned. ClassInterfaceType.None stops a class interface being generated, and FHidden hides the
 * type in type library browsers.
 */
namespace Draberia.Protection.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class _IVPNControllerEvents_SinkHelper
    {
        /// <summary>
        /// Forwards the new connection state together with its status code.
        /// </summary>
        public void VPNConnectionStateChangedCallback(_VPNConnectionState vpnConnectionState, _VPNStatusCode vpnStatusCode)
        {
            if (m_VPNConnectionStateChangedCallbackDelegate != null)
            {
                m_VPNConnectionStateChangedCallbackDelegate(vpnConnectionState, vpnStatusCode);
            }
            return;
        }
        /// <summary>
        /// Latitude and longitude reach the delegate as the doubles received, with no range check.
        /// </summary>
        public void VPNSelectedServerRegionChangedCallback(string country, string serverRegion, string serverCategory, double latitude, double longitude)
        {
            if (m_VPNSelectedServerRegionChangedCallbackDelegate != null)
            {
                m_VPNSelectedServerRegionChangedCallbackDelegate(country, serverRegion, serverCategory, latitude, longitude);
            }
            return;
        }
        /// <summary>
        /// Carries no data; the delegate only learns that the region list changed.
        /// </summary>
        public void VPNServerRegionListChangedCallback()
        {
            if (m_VPNServerRegionListChangedCallbackDelegate != null)
            {
                m_VPNServerRegionListChangedCallbackDelegate();
            }
            return;
        }
        /// <summary>
        /// The flag is passed as received; this helper keeps no copy of the setting.
        /// </summary>
        public void AllowLocalTrafficSettingChangedCallback(bool isEnabled)
        {
            if (m_AllowLocalTrafficSettingChangedCallbackDelegate != null)
            {
                m_AllowLocalTrafficSettingChangedCallbackDelegate(isEnabled);
            }
            return;
        }
        /// <summary>
        /// Like the local traffic callback, forwards only the new flag.
        /// </summary>
        public void AllowIpv6SettingChangedCallback(bool isEnabled)
        {
            if (m_AllowIpv6SettingChangedCallbackDelegate != null)
            {
                m_AllowIpv6SettingChangedCallbackDelegate(isEnabled);
            }
            return;
        }
        /// <summary>
        /// The address type and the dotted address string go to the delegate without parsing.
        /// </summary>
        public void SystemIPAddressChangedCallback(_VPNIPAddressType vpnIpProtocol, string ipAddressDotNotation)
        {
            if (m_SystemIPAddressChangedCallbackDelegate != null)
            {
                m_SystemIPAddressChangedCallbackDelegate(vpnIpProtocol, ipAddressDotNotation);
            }
            return;
        }
        /// <summary>
        /// The address string is forwarded without parsing.
        /// </summary>
        public void DNSServerOverrideChangedCallback(string ipAddressDotNotation)
        {
            if (m_DNSServerOverrideChangedCallbackDelegate != null)
            {
                m_DNSServerOverrideChangedCallbackDelegate(ipAddressDotNotation);
            }
            return;
        }
        /// <summary>
        /// Forwards the new auto-connect flag.
        /// </summary>
        public void AutoConnectChangedCallback(bool isEnabled)
        {
            if (m_AutoConnectChangedCallbackDelegate != null)
            {
                m_AutoConnectChangedCallbackDelegate(isEnabled);
            }
            return;
        }
        /// <summary>
        /// Forwards the new kill switch flag.
        /// </summary>
        public void KillSwitchSettingChangedCallback(bool isEnabled)
        {
            if (m_KillSwitchSettingChangedCallbackDelegate != null)
            {
                m_KillSwitchSettingChangedCallbackDelegate(isEnabled);
            }
            return;
        }
        /// <summary>
        /// The settings string is passed through as is; any parsing is up to the delegate.
        /// </summary>
        public void VPNConnectionRulesListChangedCallback(string settingsString)
        {
            if (m_VPNConnectionRulesListChangedCallbackDelegate != null)
            {
                m_VPNConnectionRulesListChangedCallbackDelegate(settingsString);
            }
            return;
        }
        /// <summary>
        /// Same event as VPNSelectedServerRegionChangedCallback but with a connection mode instead
        /// of category and coordinates; it has its own delegate field.
        /// </summary>
        public void VPNSelectedServerRegionChangedCallbackV2(_VPNConnectionMode connectionMode, string country, string serverRegion)
        {
            if (m_VPNSelectedServerRegionChangedCallbackV2Delegate != null)
            {
                m_VPNSelectedServerRegionChangedCallbackV2Delegate(connectionMode, country, serverRegion);
            }
            return;
        }
        /// <summary>
        /// Forwards the new driver type value.
        /// </summary>
        public void VPNDriverTypeChangedCallback(_VPNDriverType vpnDriverType)
        {
            if (m_VPNDriverTypeChangedCallbackDelegate != null)
            {
                m_VPNDriverTypeChangedCallbackDelegate(vpnDriverType);
            }
            return;
        }
        /// <summary>
        /// Forwards the flag for auto-connecting on insecure networks.
        /// </summary>
        public void AutoConnectInsecureNetworksSettingsChangedCallback(bool isEnabled)
        {
            if (m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate != null)
            {
                m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate(isEnabled);
            }
            return;
        }
        /// <summary>
        /// Forwards the reason for an automatic connection.
        /// </summary>
        public void AutoConnectNotificationCallback(_VPNAutoConnectReason autoConnectReason)
        {
            if (m_AutoConnectNotificationCallbackDelegate != null)
            {
                m_AutoConnectNotificationCallbackDelegate(autoConnectReason);
            }
            return;
        }
        /// <summary>
        /// The ulong count of seconds is passed through without conversion.
        /// </summary>
        public void ReconnectScheduledCallback(ulong secondsUntilReconnect)
        {
            if (m_ReconnectScheduledCallbackDelegate != null)
            {
                m_ReconnectScheduledCallbackDelegate(secondsUntilReconnect);
            }
            return;
        }
        /// <summary>
        /// Internal, so only code in this assembly creates helpers; all fifteen delegates start
        /// null and the cookie starts at 0.
        /// </summary>
        internal _IVPNControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_VPNConnectionStateChangedCallbackDelegate = null;
            m_VPNSelectedServerRegionChangedCallbackDelegate = null;
            m_VPNServerRegionListChangedCallbackDelegate = null;
            m_AllowLocalTrafficSettingChangedCallbackDelegate = null;
            m_AllowIpv6SettingChangedCallbackDelegate = null;
            m_SystemIPAddressChangedCallbackDelegate = null;
            m_DNSServerOverrideChangedCallbackDelegate = null;
            m_AutoConnectChangedCallbackDelegate = null;
            m_KillSwitchSettingChangedCallbackDelegate = null;
            m_VPNConnectionRulesListChangedCallbackDelegate = null;
            m_VPNSelectedServerRegionChangedCallbackV2Delegate = null;
            m_VPNDriverTypeChangedCallbackDelegate = null;
            m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate = null;
            m_AutoConnectNotificationCallbackDelegate = null;
            m_ReconnectScheduledCallbackDelegate = null;
        }
    }
}
