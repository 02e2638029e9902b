/*
 * Declares the managed view of a native COM controller interface so .NET code can drive that
 * component. Through it, callers start and stop the component with folder paths, reach
 * sub-controllers through read-only properties, and read or set string, flag and number settings.
 * They also forward power, session, UI and update events to it. No logic runs here: each call
 * crosses into the native object, found by the interface GUID and reached by declared member order
 * or by dispatch ID.
 */
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport marks the type as implemented by a native COM object, and the Guid is its
    /// interface ID used by QueryInterface, so it must match the native definition exactly. The
    /// dual and dispatchable flags let callers bind either early through the vtable, whose slot
    /// order follows the member order below, or late through IDispatch using the DispId values.
    /// Reordering members or changing an ID makes calls reach the wrong native method without any
    /// error.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("EF7DFB76-BA49-4191-8B62-0AC3571C56D7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IValreTecControllerV8 : IValreTecControllerV7
    {
        /// <summary>
        /// Runtime COM interop lays out only the members declared on this interface in its vtable,
        /// not the base interface's, so Start takes the first slot after the IDispatch methods.
        /// Both folder paths are marshaled as BSTR, and In means they only flow to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void Start(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string pCoreFolderPath, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string pDefsFolderPath);
        
        /// <summary>
        /// A bool without MarshalAs uses the COM default VARIANT_BOOL, two bytes with true as -1,
        /// which is the form a dual interface expects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void Stop([System.Runtime.InteropServices.In] bool isShuttingDown);

        /// <summary>
        /// Each controller property has only a getter, so it takes a single slot. The native
        /// interface pointer it returns is wrapped by the runtime as the declared type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        CleanController CleanController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.InteropServices.DispId(4)]
        CloudController CloudController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.InteropServices.DispId(5)]
        LicenseController LicenseController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.InteropServices.DispId(6)]
        LogController LogController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// The dispatch IDs skip values, here 7 to 9 and later 12, 24, 26 and 41. They come from
        /// the native definition and are not meant to be contiguous, so keep each one as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        TelemetryController TelemetryController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        UpdateController UpdateController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// Read-write string properties marshal as BSTR in both directions; the setter's In
        /// attribute keeps the value one-way into native code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        string ProductVersion { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(14)]
        string ProductBuild { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(15)]
        void PrepareUpdate();
        
        [System.Runtime.InteropServices.DispId(16)]
        void FinishUpdate();

        [System.Runtime.InteropServices.DispId(17)]
        string AffiliateId { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(18)]
        string AffiliateName { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(19)]
        string ProductCode { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(20)]
        string InstallDir { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(21)]
        string DataDir { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(22)]
        string logFile { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(23)]
        _SCLogLevel LogLevel { get; [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(25)]
        PoliciesController PoliciesController { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.InteropServices.DispId(27)]
        bool DelayedStart { get; [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(28)]
        int DelayInterval { get; [param: System.Runtime.InteropServices.In] set; }
        
        /// <summary>
        /// StartV2 takes the same two BSTR paths as Start plus a startTray flag. It has its own ID
        /// and slot instead of replacing Start, so both entry points stay callable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        void StartV2(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string pCoreFolderPath, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string pDefsFolderPath, 
            [System.Runtime.InteropServices.In] bool startTray);
        
        [System.Runtime.InteropServices.DispId(30)]
        void PowerSuspendNotification();
        
        [System.Runtime.InteropServices.DispId(31)]
        void PowerResumeNotification();

        [System.Runtime.InteropServices.DispId(32)]
        void SessionLogonNotification([System.Runtime.InteropServices.In] uint sessionID);

        /// <summary>
        /// The session ID comes back through an out parameter rather than a return value, so the
        /// native method writes an unsigned 32-bit value into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        void NotifyUIComponentsUpdated(out uint pSessionID);

        [System.Runtime.InteropServices.DispId(34)]
        void ProceedWithUIUpdate([System.Runtime.InteropServices.In] uint sessionID);

        [System.Runtime.InteropServices.DispId(35)]
        void RestartUI([System.Runtime.InteropServices.In] uint sessionID);
        
        /// <summary>
        /// FinishUpdateV2 passes two signed 32-bit codes by value. It occupies a separate slot from
        /// the parameterless FinishUpdate, so callers pick whichever form the native side supports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        void FinishUpdateV2([System.Runtime.InteropServices.In] int resultCode, [System.Runtime.InteropServices.In] int auxCode);
        
        [System.Runtime.InteropServices.DispId(37)]
        void PrepareForUninstall();

        /// <summary>
        /// The name and description travel as BSTR and the delay as a plain 32-bit int, all
        /// input-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        void SetServiceConfig(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string Name, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string Desc,
            [System.Runtime.InteropServices.In] int Delay);
        
        /// <summary>
        /// These flags are plain VARIANT_BOOL get/set pairs, each occupying two slots, getter
        /// first, in the order declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        bool ServiceProtected { get; [param: System.Runtime.InteropServices.In] set; }
        
        [System.Runtime.InteropServices.DispId(40)]
        bool AllowSCMServiceStop { get; [param: System.Runtime.InteropServices.In] set; }
        
        /// <summary>
        /// Each power notification takes one VARIANT_BOOL flag. New members belong after
        /// PowerSourceNotification, because appending keeps every existing vtable slot in place
        /// while inserting earlier would shift them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        void PowerIdleNotification([System.Runtime.InteropServices.In] bool isIdle);
        
        [System.Runtime.InteropServices.DispId(43)]
        void PowerSourceNotification([System.Runtime.InteropServices.In] bool isPluggedIn);
    }
}
