/*
 * Declares managed views of native COM dual interfaces. .NET code uses them to drive a controller
 * object and its policies component, and to receive three sets of policy callbacks. Every method
 * is InternalCall, so each call goes through the runtime's COM interop rather than a C# body.
 * Strings cross as BSTRs and sub-controllers come back as interface pointers. The controller
 * exposes start and stop calls, the sub-controllers it hands out, product and path settings,
 * update and uninstall steps, and power and session notifications.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native interface's IID, or the cast from the COM object fails. FDual
    /// means callers can reach members through the vtable or through IDispatch. Early-bound calls
    /// use vtable slots taken from declaration order, so members here must not be reordered or have
    /// new members inserted between them.
    /// </summary>
    [ComImport, Guid("9A30501F-26D0-4C5F-818A-9F7DFC5F8ABC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IValreTecControllerV9 : IValreTecControllerV8
    {
        /// <summary>
        /// BStr with In means each path is copied out to the native side as a BSTR and nothing is
        /// copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pCoreFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDefsFolderPath);
        /// <summary>
        /// In COM interop a bool parameter is marshaled by default as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop([In] bool isShuttingDown);

        /// <summary>
        /// The property and its getter carry the same DispId. The returned interface pointer is
        /// wrapped in a runtime callable wrapper typed as CleanController.
        /// </summary>
        [DispId(3)]
        CleanController CleanController { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        CloudController CloudController { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        LicenseController LicenseController { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(6)]
        LogController LogController { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10)]
        TelemetryController TelemetryController { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(11)]
        UpdateController UpdateController { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The getter and setter share DispId 13, and IDispatch picks between them by the propget
        /// or propput invoke flag rather than by id.
        /// </summary>
        [DispId(13)]
        string ProductVersion { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        string ProductBuild { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void PrepareUpdate();
        /// <summary>
        /// 0x10 is 16, one after PrepareUpdate's 15. Ids here mix hex and decimal, so 20 below is
        /// 0x14, sitting between 0x13 and 0x15, and 30 and 40 are 0x1e and 0x28.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void FinishUpdate();
        [DispId(0x11)]
        string AffiliateId { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x12)]
        string AffiliateName { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x13)]
        string ProductCode { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(20)]
        string InstallDir { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x15)]
        string DataDir { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x16)]
        string logFile { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The enum crosses as its underlying integer value, with no conversion by the marshaler.
        /// </summary>
        [DispId(0x17)]
        _SCLogLevel LogLevel { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        [DispId(0x19)]
        PoliciesController PoliciesController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x1b)]
        bool DelayedStart { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }
        /// <summary>
        /// The value is a plain 32-bit integer, so the native side defines its unit and valid
        /// range.
        /// </summary>
        [DispId(0x1c)]
        int DelayInterval { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }

        /// <summary>
        /// Takes the same two BStr paths as Start, plus a VARIANT_BOOL startTray flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void StartV2([MarshalAs(UnmanagedType.BStr), In] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PowerSuspendNotification();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerResumeNotification();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        void SessionLogonNotification([In] uint sessionID);
        /// <summary>
        /// Because the parameter is out, the caller's value is not sent, and only the native side's
        /// written session id comes back.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyUIComponentsUpdated(out uint pSessionID);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        void ProceedWithUIUpdate([In] uint sessionID);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        void RestartUI([In] uint sessionID);
        /// <summary>
        /// Both codes are passed by value as 32-bit integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void FinishUpdateV2([In] int resultCode, [In] int auxCode);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareForUninstall();
        /// <summary>
        /// All three arguments are In only; Name and Desc are copied as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
        [DispId(0x27)]
        bool ServiceProtected { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In] set; }
        [DispId(40)]
        bool AllowSCMServiceStop { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerIdleNotification([In] bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// The VARIANT_BOOL result is converted to a managed bool on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        bool IsSystemIdle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        bool IsSystemPluggedIn();
    }

    /// <summary>
    /// Stands alone without a base interface, so its vtable begins right after IDispatch's members.
    /// </summary>
    [ComImport, Guid("3C871BA6-4662-4E17-ABF4-3B2276FC0FF4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPoliciesController
    {
        /// <summary>
        /// The LogController is passed as a COM interface pointer, so the policies component can
        /// hold and call the same log object the caller uses.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        PoliciesConfig GetConfig();
        /// <summary>
        /// Because the struct is passed by ref, it is marshaled in and then back out, and any
        /// changes the native side makes are visible to the caller afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetConfig([In] ref PoliciesConfig pConfig);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        /// <summary>
        /// DispId 0x18 is 24, well past the 1 to 6 used above, so it must be kept as is. The
        /// password crosses as an In BSTR.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckPassword([MarshalAs(UnmanagedType.BStr), In] string Password);
    }

    /// <summary>
    /// A callback interface: the native policies component calls these members, and a managed sink
    /// implements them.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("FD6673C7-8E52-46EE-80B8-58F3FB6AA036")]
    public interface IPoliciesControllerEvents
    {
        /// <summary>
        /// MarshalAs Struct carries the value as a VARIANT, so its runtime type depends on which
        /// option changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ConfigOptionChanged([In] _PoliciesConfigOptions option, [MarshalAs(UnmanagedType.Struct), In] object value);
    }

    /// <summary>
    /// Numbers its DispIds from 1 again, separately from the first events interface. The ids only
    /// need to be unique within one interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("F81B1882-A388-42E5-9351-05C858E52DDC"), ComImport]
    public interface IPoliciesControllerEventsV2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void FirewallStateChanged([In] bool enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SharedDeviceStateChanged([In] bool enabled);
    }

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("964AD404-A1EF-4EDA-B8FA-1D8003B29B10")]
    public interface IPoliciesControllerEventsV3
    {
        /// <summary>
        /// The state arrives as the enum's underlying integer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void VPNStateChanged([In] _VPNStateEnum state);
    }
}
