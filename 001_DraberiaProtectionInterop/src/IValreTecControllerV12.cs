/*
 * Declares the managed COM view of a service controller, through which .NET code starts and stops
 * the service, obtains its sub-controller interfaces, reads and writes product, path, logging and
 * service settings, and forwards power, session and update notifications. No member sets
 * PreserveSig, so a failing HRESULT from any call reaches the caller as an exception rather than
 * as a return value.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM dual interface bound by this GUID and by its DispIds; changing either, or reordering
    /// members, breaks calls into the service, since the vtable follows declaration order after the
    /// members of IValreTecControllerV11.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("CE9646CD-EB6F-4835-9BE1-364F8896D71E")]
    public interface IValreTecControllerV12 : IValreTecControllerV11 {
        
        /// <summary>
        /// Both folder paths cross as BSTRs that the marshaler allocates for the call; this form
        /// has no tray flag, which StartV2 adds.
        /// </summary>
        [DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);
        
        /// <summary>
        /// Inside this COM interface a bool marshals by default as a VARIANT_BOOL, and the same
        /// applies to every bool parameter, property and return value declared below.
        /// </summary>
        [DispId(2)]
        void Stop([In] bool isShuttingDown);
        
        /// <summary>
        /// Each controller getter returns an interface pointer that the runtime wraps in a callable
        /// wrapper, so the caller receives a managed object rather than a raw pointer.
        /// </summary>
        [DispId(3)]
        CleanController CleanController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(3)] get; }
        
        [DispId(4)]
        CloudController CloudController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(4)] get; }
        
        [DispId(5)]
        LicenseController LicenseController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
        
        [DispId(6)]
        LogController LogController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(6)] get; }
        
        [DispId(10)]
        TelemetryController TelemetryController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(10)] get; }
        
        [DispId(11)]
        UpdateController UpdateController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(11)] get; }
        
        /// <summary>
        /// The getter and setter of a read-write property share one DispId because IDispatch tells
        /// a get from a put by its invoke flags, not by a separate id.
        /// </summary>
        [DispId(13)]
        string ProductVersion { [return: MarshalAs(UnmanagedType.BStr)] [DispId(13)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(13)] set; }
        
        [DispId(14)]
        string ProductBuild { [return: MarshalAs(UnmanagedType.BStr)] [DispId(14)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(14)] set; }
        
        [DispId(15)]
        void PrepareUpdate();
        
        [DispId(16)]
        void FinishUpdate();
        
        [DispId(17)]
        string AffiliateId { [return: MarshalAs(UnmanagedType.BStr)] [DispId(17)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(17)] set; }
        
        [DispId(18)]
        string AffiliateName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(18)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(18)] set; }
        
        [DispId(19)]
        string ProductCode { [return: MarshalAs(UnmanagedType.BStr)] [DispId(19)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(19)] set; }
        
        [DispId(20)]
        string InstallDir { [return: MarshalAs(UnmanagedType.BStr)] [DispId(20)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(20)] set; }
        
        [DispId(21)]
        string DataDir { [return: MarshalAs(UnmanagedType.BStr)] [DispId(21)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(21)] set; }
        
        [DispId(22)]
        string logFile { [return: MarshalAs(UnmanagedType.BStr)] [DispId(22)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(22)] set; }
        
        /// <summary>
        /// The enum crosses by value as its underlying integer, with no extra marshaling attribute.
        /// </summary>
        [DispId(23)]
        _SCLogLevel LogLevel {
            [DispId(23)]
            get;
            [param: In]
            [DispId(23)]
            set;
        }
        
        [DispId(25)]
        PoliciesController PoliciesController { [return: MarshalAs(UnmanagedType.Interface)] [DispId(25)] get; }
        
        [DispId(27)]
        bool DelayedStart {
            [DispId(27)]
            get;
            [param: In]
            [DispId(27)]
            set;
        }
        
        [DispId(28)]
        int DelayInterval {
            [DispId(28)]
            get;
            [param: In]
            [DispId(28)]
            set;
        }
        
        /// <summary>
        /// Takes the same two BSTR folder paths as Start, plus a VARIANT_BOOL startTray flag.
        /// </summary>
        [DispId(29)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);
        
        [DispId(30)]
        void PowerSuspendNotification();
        
        [DispId(31)]
        void PowerResumeNotification();
        
        /// <summary>
        /// Session ids here and in the methods that follow are unsigned 32-bit values passed by
        /// value.
        /// </summary>
        [DispId(32)]
        void SessionLogonNotification([In] uint sessionID);
        
        /// <summary>
        /// The callee writes the session id through this out parameter, so the caller passes no
        /// input value.
        /// </summary>
        [DispId(33)]
        void NotifyUIComponentsUpdated(out uint pSessionID);
        
        [DispId(34)]
        void ProceedWithUIUpdate([In] uint sessionID);
        
        [DispId(35)]
        void RestartUI([In] uint sessionID);
        
        /// <summary>
        /// Unlike FinishUpdate, this form carries two signed 32-bit codes into the call.
        /// </summary>
        [DispId(36)]
        void FinishUpdateV2([In] int resultCode, [In] int auxCode);
        
        [DispId(37)]
        void PrepareForUninstall();
        
        /// <summary>
        /// Name and Desc marshal as BSTRs and Delay as a signed 32-bit int, all passed in the order
        /// declared.
        /// </summary>
        [DispId(38)]
        void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
        
        [DispId(39)]
        bool ServiceProtected {
            [DispId(39)]
            get;
            [param: In]
            [DispId(39)]
            set;
        }
        
        [DispId(40)]
        bool AllowSCMServiceStop {
            [DispId(40)]
            get;
            [param: In]
            [DispId(40)]
            set;
        }
        
        /// <summary>
        /// Each of these two notifications carries a single VARIANT_BOOL argument.
        /// </summary>
        [DispId(42)]
        void PowerIdleNotification([In] bool isIdle);
        
        [DispId(43)]
        void PowerSourceNotification([In] bool isPluggedIn);
        
        [DispId(44)]
        bool IsSystemIdle();
        
        [DispId(45)]
        bool IsSystemPluggedIn();
        
        [DispId(46)]
        bool EnableDumpCollection {
            [DispId(46)]
            get;
            [param: In]
            [DispId(46)]
            set;
        }
        
        /// <summary>
        /// The controller id is passed by value as its enum's underlying integer, and the result
        /// returns as a VARIANT_BOOL.
        /// </summary>
        [DispId(47)]
        bool IsControllerLoaded([In] _ControllerId controllerId);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can reach the caller only as an
        /// exception raised from its HRESULT.
        /// </summary>
        [DispId(48)]
        void PrepareForServiceUpdate();
    }
}
