/*
 * Gives .NET code a managed view of a native COM interface, so it can drive a native policies
 * controller through a runtime-callable wrapper. Each call crosses into native code, either
 * through the interface's vtable or, for late-bound clients, through IDispatch using the listed
 * dispatch ids; no member has a managed body. The members form a start and stop pair,
 * whole-configuration exchanges in two types, single-setting properties, a password check, and
 * per-client string storage keyed by an ID. Any state lives in the native object behind the
 * wrapper; this declaration keeps none.
 */
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport tells the runtime the type is defined in native code and must not be implemented
    /// in managed code. The Guid on the next line is the IID used in QueryInterface, so it must
    /// match the native interface exactly, or casting a COM object to this type fails with an
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A583D5DD-F005-4D17-B564-5B594BB58339")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IPoliciesControllerV4 : Draberia.Protection.Interop.IPoliciesControllerV3
    {
        /// <summary>
        /// DispId 1 is the id that late-bound callers pass to IDispatch::Invoke; InternalCall with
        /// no body makes the runtime forward the call to the COM object. PreserveSig is not set, so
        /// here and on every member below, a failing HRESULT from the native method surfaces as a
        /// managed exception rather than a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController);

        /// <summary>
        /// Stop takes one 32-bit signed value by value. The wrapper does not check its range, so
        /// any int, including zero or a negative number, reaches the native method unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop([System.Runtime.InteropServices.In()] int timeoutMs);

        /// <summary>
        /// The native out-retval parameter becomes the managed return value, so the caller receives
        /// the PoliciesConfig directly; a failing HRESULT raises an exception instead of returning
        /// a default result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop.PoliciesConfig GetConfig();

        /// <summary>
        /// pConfig is passed by reference, so the native method receives a pointer to the caller's
        /// PoliciesConfig, and [In] marks the data as input only. GetConfig and SetConfig share one
        /// type, which lets a caller read a whole configuration, edit it, and write it back in two
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetConfig([System.Runtime.InteropServices.In()] ref Draberia.Protection.Interop.PoliciesConfig pConfig);

        /// <summary>
        /// PrepareUpdate and FinishUpdate take no arguments and return nothing, so their only
        /// visible results are a changed native state or an exception from a failing HRESULT. The
        /// declaration itself enforces no pairing or order between them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrepareUpdate();

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FinishUpdate();

        /// <summary>
        /// Each property below maps to a propget and propput pair in the native interface. The
        /// property and both of its accessors carry the same dispatch id, because IDispatch tells a
        /// read from a write by the invoke flags, not by the id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool WarnWhenDefsAreOutOfDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's value is passed by value and marked [In], so nothing is copied back. In
            // COM interop, bool is marshaled by default as VARIANT_BOOL, so on the native side
            // true arrives as -1 and false as 0; this holds for every bool member here.
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool TrayIconVisibility
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A uint property maps to an unsigned 32-bit native value, so the managed side cannot pass
        /// a negative number, while values above int.MaxValue are still accepted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        uint CloseNotifyTimeout
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool UserInterfaceVisibility
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The getter builds a new managed string from the BSTR the native side returns, and the
        /// marshaler frees that BSTR after copying. The setter copies the managed string into a
        /// BSTR for the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string Password
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool ShowSystemTrayNotification
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// ProxyPort is an unsigned 32-bit value and the declaration adds no range check, so
        /// whatever uint the caller sets is passed through as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        uint ProxyPort
        {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// ProxyServer, ProxyUserName and ProxyPassword are separate string properties, so a caller
        /// changing several of them makes one native call per property rather than one combined
        /// update.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string ProxyServer
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool RebootVisibility
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool EnableContextMenu
        {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string DisplayLanguage
        {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool RestrictAccess
        {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool UseProxyServer
        {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool ProxyNeedAuth
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string ProxyUserName
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        string ProxyPassword
        {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool NotifyWhenFullUpdatesAvailable
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The candidate string goes in as a BSTR, and the native VARIANT_BOOL result comes back as
        /// a managed bool. The parameter name matches the Password property, but it refers only to
        /// the argument passed in this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CheckPassword([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);

        /// <summary>
        /// ProtectedAreas is exchanged as a raw uint; the interface gives no meaning to its bits or
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        uint ProtectedAreas
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool ExportEventLogData
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool AutoStartService
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(28)]
        bool ShowRealTimeNotification
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// RealTimeNotificationWait declares only a getter, so this interface has no propput slot
        /// for it. Assigning to it from C# does not compile, and nothing here answers a late-bound
        /// put on dispatch id 29.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        uint RealTimeNotificationWait
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetConfigV2 and SetConfigV2 mirror GetConfig and SetConfig but use PoliciesConfigV2.
        /// Because the two pairs use different types, a PoliciesConfig cannot be passed to
        /// SetConfigV2, or the reverse, without converting it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop.PoliciesConfigV2 GetConfigV2();

        /// <summary>
        /// As with SetConfig, the V2 configuration is passed by reference as input only, so the
        /// native side reads it through a pointer to the caller's value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetConfigV2([System.Runtime.InteropServices.In()] ref Draberia.Protection.Interop.PoliciesConfigV2 pConfig);

        /// <summary>
        /// AutoStartServiceOverride has its own dispatch id apart from AutoStartService, so each is
        /// read and written through its own native accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool AutoStartServiceOverride
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// StartV2 takes the same first three arguments as Start plus three more BSTR strings. It
        /// is a separate method with its own dispatch id and vtable slot, not an overload resolved
        /// by the runtime, so the caller picks one explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartV2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// SaveClientData passes an ID and a data string, both as BSTRs, and LoadClientData takes
        /// the same kind of ID, so a later load pairs with an earlier save through the ID value.
        /// Neither method declares what happens for an unknown or null ID, and a native failure
        /// arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveClientData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientData);

        /// <summary>
        /// The loaded value comes back as a BSTR return value turned into a managed string; a null
        /// BSTR from the native side becomes null, not an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string LoadClientData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID);
    }
}
