/*
 * Repeats every field of PoliciesConfig in the same order and adds ShowRealTimeNotification at the
 * end. Because of this, all shared fields keep the same offsets in both structures.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Its own GUID identifies this layout to COM, separately from the earlier structure. This lets
    /// native code tell which of the two structures it was given.
    /// </summary>
    [Guid("7B27321B-F214-46B8-9B2A-AF9661941FB3"), StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct PoliciesConfigV2
    {
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool WarnWhenDeffsAreOutOfDate;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool TrayIconVisibility;
        public uint CloseNotifyTimeout;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool UserInterfaceVisibility;
        [MarshalAs(UnmanagedType.BStr)]
        public string Password;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool ShowSystemTrayNotification;
        public uint ProxyPort;
        [MarshalAs(UnmanagedType.BStr)]
        public string ProxyServer;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool RebootVisibility;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool EnableContextMenu;
        [MarshalAs(UnmanagedType.BStr)]
        public string DisplayLanguage;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool RestrictAccess;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool UseProxyServer;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool ProxyNeedAuth;
        [MarshalAs(UnmanagedType.BStr)]
        public string ProxyUserName;
        [MarshalAs(UnmanagedType.BStr)]
        public string ProxyPasswd;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool NotifyWhenFullUpdatesAvailable;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool ExportEventLogData;
        public uint ProtectedAreas;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool AutoStartService;
        /// <summary>
        /// Appending the new field last keeps all earlier offsets unchanged. Like the other bools
        /// it is a 2-byte VARIANT_BOOL, placed directly after the 2-byte AutoStartService.
        /// </summary>
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool ShowRealTimeNotification;
    }
}
