#pragma warning disable 1591

namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used by QueryInterface, so casting a COM object to this
    /// interface fails with an InvalidCastException if the native object does not expose this ID.
    /// The DispIds are only used for late-bound IDispatch calls. They must match the native type
    /// library, gaps included, so they cannot be renumbered.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("EAD7766B-F8F3-4944-AFE6-5D667E535709")]
    public interface IValreTecControllerV10 : IValreTecControllerV9
    {
        /// <summary>
        /// Both paths are marshalled as BSTRs on the way in only; a null string arrives as a null
        /// BSTR. Any failure HRESULT from the native side is raised as an exception, because these
        /// methods are not marked PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);
        /// <summary>
        /// Without a MarshalAs attribute, a bool on a COM interface is marshalled as a two-byte
        /// VARIANT_BOOL, where true is -1, and not as a four-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop([In] bool isShuttingDown);

        /// <summary>
        /// Each getter wraps the returned native interface pointer in a runtime callable wrapper.
        /// The DispId is repeated on both the property and the accessor so that both the type
        /// library view and the dispatch view carry the same number.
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
        UpdateController UpdateController { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A property with a getter and a setter takes two vtable slots, getter first, under one
        /// shared DispId. Adding a setter to a read-only property therefore also shifts every later
        /// slot.
        /// </summary>
        [DispId(13)]
        string ProductVersion { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        string ProductBuild { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void FinishUpdate();

        [DispId(17)]
        string AffiliateId { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(18)]
        string AffiliateName { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(19)]
        string ProductCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(20)]
        string InstallDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(21)]
        string DataDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(22)]
        string logFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The enum crosses the boundary as its underlying integer value, so its members must match
        /// the native definition.
        /// </summary>
        [DispId(23)]
        _SCLogLevel LogLevel { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }
        [DispId(25)]
        PoliciesController PoliciesController { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(27)]
        bool DelayedStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [param: In] set; }
        [DispId(28)]
        int DelayInterval { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }

        /// <summary>
        /// StartV2 occupies its own slot and DispId, separate from Start, and takes one extra flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        void PowerResumeNotification();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        void SessionLogonNotification([In] uint sessionID);
        /// <summary>
        /// The native side writes the session ID, and the managed variable receives it only after
        /// the call returns successfully.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void NotifyUIComponentsUpdated(out uint pSessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void ProceedWithUIUpdate([In] uint sessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        void RestartUI([In] uint sessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        void FinishUpdateV2([In] int resultCode, [In] int auxCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        void PrepareForUninstall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);

        [DispId(39)]
        bool ServiceProtected { [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [param: In] set; }
        [DispId(40)]
        bool AllowSCMServiceStop { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        void PowerIdleNotification([In] bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// The native method returns an HRESULT and places the result in an [out, retval]
        /// parameter. Interop converts that VARIANT_BOOL into this return value, or throws if the
        /// HRESULT signals failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        bool IsSystemIdle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        bool IsSystemPluggedIn();
    }
}
