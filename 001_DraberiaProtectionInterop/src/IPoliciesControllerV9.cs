/*
 * Declares the COM dual interface through which managed code drives a native policies component:
 * starting and stopping it, reading and writing its configuration as a whole struct or one setting
 * at a time, and querying device status. Every member is implemented outside managed code and
 * reached through a runtime-callable wrapper, with strings crossing as BSTRs. Start or StartV2
 * hands the component its folders and a LogController. GetConfig/SetConfig and their V2 forms move
 * whole configuration structs, while the properties read or write single values.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual exposes the members both as vtable slots and through IDispatch. The order of the
    /// declarations below therefore fixes the vtable layout, and the DispId values fix late-bound
    /// lookup. Inserting, removing or reordering members, or changing a DispId, breaks callers
    /// bound to the native type library.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
    [Guid("C367B540-CEF4-4271-8395-0C28F0FDADDA")]
    [ComImport]
    public interface IPoliciesControllerV9 : IPoliciesControllerV8
    {
        /// <summary>
        /// Takes the implementation folder, the data folder and a LogController passed as a COM
        /// interface pointer; StartV2 further down takes the same three and adds product code,
        /// version and build strings.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController);
        /// <summary>
        /// Unlike the parameterless Stop on IScanController, this one passes a signed 32-bit
        /// timeout value.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] int timeoutMs);
        /// <summary>
        /// Returns the whole PoliciesConfig struct by value; SetConfig takes it by ref marked [In],
        /// so it is marshalled as an input to the component.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        PoliciesConfig GetConfig();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void SetConfig([In] ref PoliciesConfig pConfig);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        /// <summary>
        /// Getter and setter share one DispId, because IDispatch tells a property get from a put by
        /// the kind of call rather than by id.
        /// </summary>
        [DispId(7)]
        bool WarnWhenDefsAreOutOfDate { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        bool TrayIconVisibility { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// uint maps to an unsigned 32-bit value, so callers holding an int must cast and negative
        /// values cannot be expressed; the same holds for ProxyPort and ProtectedAreas.
        /// </summary>
        [DispId(9)]
        uint CloseNotifyTimeout { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(10)]
        bool UserInterfaceVisibility { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Read and written as a BSTR in plain managed string form; CheckPassword below takes a
        /// candidate string and returns only a bool.
        /// </summary>
        [DispId(11)]
        string Password { [return: MarshalAs(UnmanagedType.BStr)] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(12)]
        bool ShowSystemTrayNotification { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(13)]
        uint ProxyPort { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(14)]
        string ProxyServer { [return: MarshalAs(UnmanagedType.BStr)] [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(15)]
        bool RebootVisibility { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// DispIds continue in sequence with hexadecimal and decimal literals mixed, so 0x10
        /// follows 15 and 20 follows 0x13; keep that in mind when adding the next id.
        /// </summary>
        [DispId(0x10)]
        bool EnableContextMenu { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x11)]
        string DisplayLanguage { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x12)]
        bool RestrictAccess { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x13)]
        bool UseProxyServer { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(20)]
        bool ProxyNeedAuth { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x15)]
        string ProxyUserName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x16)]
        string ProxyPassword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x17)]
        bool NotifyWhenFullUpdatesAvailable { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Declared as a method with its own DispId sitting between the property ids, so its id
        /// must stay in sequence with them.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);
        [DispId(0x19)]
        uint ProtectedAreas { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1a)]
        bool ExportEventLogData { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1b)]
        bool AutoStartService { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1c)]
        bool ShowRealTimeNotification { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Get-only: there is no setter, so this value, like the Is* status properties further
        /// down, can only be read through this interface.
        /// </summary>
        [DispId(0x1d)]
        uint RealTimeNotificationWait { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// V2 counterparts of GetConfig and SetConfig exchange PoliciesConfigV2, while the first
        /// pair stays declared, so callers choose which struct to use.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        PoliciesConfigV2 GetConfigV2();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetConfigV2([In] ref PoliciesConfigV2 pConfig);
        [DispId(0x20)]
        bool AutoStartServiceOverride { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        /// <summary>
        /// SaveClientData stores a BSTR under a client id string, and LoadClientData returns the
        /// string for the id it is given.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.BStr)] string pClientData);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID);
        [DispId(0x24)]
        bool UseAlternateURLs { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Passes the level through as a plain int together with the message text as a BSTR.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        void LogAMessage([In] int logLevel, [In, MarshalAs(UnmanagedType.BStr)] string pLogMsg);
        [DispId(0x26)]
        bool TamperProtection { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x27)]
        bool IsChromeUpdatePending { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(40)]
        bool IsWindowsUpdateEnabled { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Although named like a method, this is a get-only property returning a BSTR, so C#
        /// callers read it without parentheses.
        /// </summary>
        [DispId(0x29)]
        string GetWindowsUpdates { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x2a)]
        bool IsSharedDevice { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x2b)]
        bool IsFirewallEnabled { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x2c)]
        bool IsVPNEnabled { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
