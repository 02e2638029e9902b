/*
 * Mirrors a native settings structure in declaration order with 4-byte packing. Reordering, adding
 * or resizing a field shifts every later offset and breaks the exchange with native code.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("BA10C1B2-9713-452C-8BF5-63660FE43972"), StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct PoliciesConfig
    {
        /// <summary>
        /// VariantBool marshals as a 2-byte VARIANT_BOOL, where true is -1 and false is 0. For
        /// example, this field sits at offset 0 and TrayIconVisibility at 2, and CloseNotifyTimeout
        /// is aligned to offset 4.
        /// </summary>
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool WarnWhenDeffsAreOutOfDate;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool TrayIconVisibility;
        public uint CloseNotifyTimeout;
        [MarshalAs(UnmanagedType.VariantBool)]
        public bool UserInterfaceVisibility;
        /// <summary>
        /// Pack=4 caps alignment, so on 64-bit this 8-byte BSTR pointer starts at offset 12, right
        /// after the 2-byte bool at 8 and its padding.
        /// </summary>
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
    }
}
