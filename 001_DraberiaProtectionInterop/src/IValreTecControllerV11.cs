/*
 * Gives managed code a typed view of a native COM controller; each call on an object cast to this
 * interface goes straight to the native component, either through its vtable or through IDispatch
 * by DispId. Its members cover start, stop, update and uninstall calls, host notifications about
 * power, idle and user sessions, string and flag settings, and getters that hand back further COM
 * controller objects. No member has a managed body, so what each call does, which threads may call
 * it and which call orders are accepted are all decided by the native object.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used by QueryInterface when a COM object is cast to this type,
    /// so the cast throws InvalidCastException if the native object does not answer to it. FDual
    /// means calls can go through the vtable or through IDispatch, and FNonExtensible means
    /// IDispatch exposes only the declared members.
    /// </summary>
    [Guid("BD221458-5E85-4235-B1EF-4658F6751519")]
    [TypeLibType((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    [ComImport]
    public interface IValreTecControllerV11 : IValreTecControllerV10
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);
        /// <summary>
        /// None of these members sets PreserveSig, so a failure HRESULT is raised as a COMException
        /// instead of being returned. A bool parameter of a COM interface method is marshalled as a
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop([In] bool isShuttingDown);

        // Properties
        [DispId(3)]
        CleanController CleanController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        /// <summary>
        /// Each controller getter returns a COM interface pointer, which the runtime wraps in a
        /// runtime-callable wrapper; what the returned object does is defined by its own type.
        /// </summary>
        [DispId(4)]
        CloudController CloudController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }
        [DispId(5)]
        LicenseController LicenseController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6)]
        LogController LogController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        /// <summary>
        /// The DispIds jump from 6 to 10 here and are not contiguous elsewhere either. Late-bound
        /// callers look members up by these numbers, so keep each one as it is when editing.
        /// </summary>
        [DispId(10)]
        TelemetryController TelemetryController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }
        [DispId(11)]
        UpdateController UpdateController { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; }
        /// <summary>
        /// The getter and setter share DispId 13. IDispatch tells them apart by the invoke flag,
        /// property-get or property-put, so a property needs only one id.
        /// </summary>
        [DispId(13)]
        string ProductVersion
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // An [In] BSTR is allocated by the marshaller for the call and freed when the call
            // returns, so the native side must copy the string if it keeps it.
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(14)]
        string ProductBuild
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }
        /// <summary>
        /// Hex and decimal ids are mixed: 15 here and 0x10 below, which is 16, so PrepareUpdate and
        /// FinishUpdate have consecutive ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void FinishUpdate();
        /// <summary>
        /// 0x11 is 17, 0x12 is 18 and 0x13 is 19, followed by decimal 20 for InstallDir.
        /// </summary>
        [DispId(0x11)]
        string AffiliateId
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(0x11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(0x12)]
        string AffiliateName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(0x13)]
        string ProductCode
        {
            [DispId(0x13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(20)]
        string InstallDir
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(0x15)]
        string DataDir
        {
            [DispId(0x15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        /// <summary>
        /// The lowercase name is the member's published name; for late binding it is looked up by
        /// DispId 0x16 (22), not by its spelling.
        /// </summary>
        [DispId(0x16)]
        string logFile
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
            set;
        }
        /// <summary>
        /// The enum value is passed to and from the native side by value. It adds no BSTR or
        /// interface marshalling.
        /// </summary>
        [DispId(0x17)]
        _SCLogLevel LogLevel
        {
            [DispId(0x17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(0x17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// 0x19 is 25, so id 24 (0x18) is skipped between LogLevel and this getter.
        /// </summary>
        [DispId(0x19)]
        PoliciesController PoliciesController { [DispId(0x19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1b)]
        bool DelayedStart
        {
            [DispId(0x1b)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
            set;
        }
        /// <summary>
        /// The interface does not say what unit this interval uses, so check the native component
        /// before choosing values.
        /// </summary>
        [DispId(0x1c)]
        int DelayInterval
        {
            [DispId(0x1c)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1c)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// StartV2 takes the same two BSTR folder paths as Start, plus a flag, under its own DispId
        /// 0x1d (29).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1d)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        void PowerSuspendNotification();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PowerResumeNotification();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SessionLogonNotification([In] uint sessionID);
        /// <summary>
        /// The session ID comes back through the out parameter, so it can be read only after the
        /// call returns without throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        void NotifyUIComponentsUpdated(out uint pSessionID);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProceedWithUIUpdate([In] uint sessionID);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RestartUI([In] uint sessionID);
        /// <summary>
        /// Both codes are plain 32-bit integers passed by value; their meaning is set by the native
        /// side.
        /// </summary>
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FinishUpdateV2([In] int resultCode, [In] int auxCode);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrepareForUninstall();
        /// <summary>
        /// Name and Desc are marshalled as BSTRs and Delay as a 32-bit integer; each is sent in
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
        [DispId(0x27)]
        bool ServiceProtected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
            get;
            [param: In]
            [DispId(0x27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// Decimal 40 sits between 0x27 (39) and 0x2a (42), so id 41 is not used here.
        /// </summary>
        [DispId(40)]
        bool AllowSCMServiceStop
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
            [param: In]
            set;
        }
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PowerIdleNotification([In] bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// The bool seen in managed code is the method's [out, retval] VARIANT_BOOL. If the call
        /// fails, the failure HRESULT is thrown as an exception instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        bool IsSystemIdle();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        bool IsSystemPluggedIn();
        [DispId(0x2e)]
        bool EnableDumpCollection
        {
            [DispId(0x2e)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
            [param: In]
            set;
        }
        /// <summary>
        /// The controller ID is passed by value, and the answer comes back the same way as
        /// IsSystemIdle's, as a retval VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        bool IsControllerLoaded([In] _ControllerId controllerId);
    }
}
