/*
 * Declares the managed view of a COM dual interface that extends IValreTecControllerV13. It adds
 * calls that start and stop a native controller, hand out its sub-controllers, and get or set
 * product, path, logging, service and idle-detection settings. Every member carries
 * MethodImplOptions.InternalCall, so none has a managed body: the runtime turns each call into a
 * COM call on the object behind the runtime-callable wrapper and converts a failing HRESULT into
 * an exception. Because the interface is dual, callers bind either early through vtable slots in
 * declaration order or late through IDispatch by DispId, so member order and numbers must match
 * the native type library.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID used in QueryInterface when a wrapper is cast to this type.
    /// FNonExtensible tells late-bound clients that no members beyond these appear at run time, and
    /// FDispatchable with FDual lets the same object answer through IDispatch as well.
    /// </summary>
    [ComImport, Guid("C47DD110-0C5F-4BC1-B2B1-B4518D5D9479"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IValreTecControllerV14 : IValreTecControllerV13
    {
        /// <summary>
        /// Both folder paths cross as BSTRs marked In, so changes made on the native side are not
        /// copied back into the managed strings. StartV2 further down takes the same two paths plus
        /// a tray flag.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface method marshals as a VARIANT_BOOL, so true
        /// crosses as -1 rather than 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop([In] bool isShuttingDown);

        /// <summary>
        /// Each sub-controller getter returns an interface pointer that the runtime wraps as an
        /// object of the declared type. The numbering jumps from 6 to 10 here, and late-bound
        /// callers depend only on the number on each member.
        /// </summary>
        [DispId(3)]
        CleanController CleanController {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        CloudController CloudController
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        LicenseController LicenseController
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(6)]
        LogController LogController
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(10)]
        TelemetryController TelemetryController
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        UpdateController UpdateController
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Getter and setter share DispId 13, and IDispatch tells them apart by the property-get or
        /// property-put flag passed to Invoke rather than by separate numbers.
        /// </summary>
        [DispId(13)]
        string ProductVersion
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(14)]
        string ProductBuild
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// FinishUpdate's 0x10 is 16, directly after PrepareUpdate's 15. Hexadecimal and decimal
        /// DispIds are mixed throughout, so compare values, not spellings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void PrepareUpdate();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        [DispId(0x11)]
        string AffiliateId
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x12)]
        string AffiliateName
        {
            [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x13)]
        string ProductCode
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId 20 equals 0x14, which places InstallDir between ProductCode at 0x13 and DataDir
        /// at 0x15.
        /// </summary>
        [DispId(20)]
        string InstallDir
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x15)]
        string DataDir
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x16)]
        string logFile
        {
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The level is an enum and needs no MarshalAs, so it crosses as its underlying integer
        /// value.
        /// </summary>
        [DispId(0x17)]
        _SCLogLevel LogLevel
        {
            [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In]
            set;
        }

        [DispId(0x19)]
        PoliciesController PoliciesController
        {
            [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x1b)]
        bool DelayedStart
        {
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }

        /// <summary>
        /// This is a signed int, so any value from int.MinValue to int.MaxValue can be passed, and
        /// the interface states no unit or bound.
        /// </summary>
        [DispId(0x1c)]
        int DelayInterval
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In]
            set;
        }
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PowerSuspendNotification();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerResumeNotification();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        void SessionLogonNotification([In] uint sessionID);
        /// <summary>
        /// The session ID comes back through an out parameter, and it has the same uint type that
        /// ProceedWithUIUpdate and RestartUI take.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyUIComponentsUpdated(out uint pSessionID);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        void ProceedWithUIUpdate([In] uint sessionID);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        void RestartUI([In] uint sessionID);
        /// <summary>
        /// Extends FinishUpdate with two int codes passed by value. Nothing is returned, so a
        /// failure shows up only as an exception raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void FinishUpdateV2([In] int resultCode, [In] int auxCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        void PrepareForUninstall();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
        [DispId(0x27)]
        bool ServiceProtected
        {
            [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }
        /// <summary>
        /// DispId 40 is 0x28, and the numbering then skips 0x29 and resumes at 0x2a.
        /// </summary>
        [DispId(40)]
        bool AllowSCMServiceStop
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            get;
            [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void PowerIdleNotification([In] bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// The bool result is the native call's retval, while the runtime consumes the HRESULT
        /// itself, so a failure throws instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        bool IsSystemIdle();
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSystemPluggedIn();
        [DispId(0x2e)]
        bool EnableDumpCollection
        {
            [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        bool IsControllerLoaded([In] _ControllerId controllerId);
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareForServiceUpdate();
        /// <summary>
        /// Because these three thresholds are uint, negative values cannot pass through the
        /// interface, and any upper bound is left to the native side.
        /// </summary>
        [DispId(0x31)]
        uint MaxServerIdleCPUPercentage
        {
            [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }
        [DispId(50)]
        uint MaxServerIdleDiskIOPercentage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
            get;
            [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }
        [DispId(0x33)]
        uint MinServerIdleTimeSecs
        {
            [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        bool ServerIdleState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void ServerIdleNotification([In] bool isIdle);
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller learns of a failure only through an
        /// exception.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshSystemPathsNotification();
    }
}
