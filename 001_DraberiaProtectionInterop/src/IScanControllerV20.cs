/*
 * Declares the managed view of a COM scan-controller object, through which .NET code starts and
 * stops the native engine, manages scheduled scans and exclusions, reads and sets scan options and
 * counters, and passes power and game-mode events. Nothing here has a managed body: ComImport and
 * the Runtime/InternalCall attributes send every call to the wrapped COM object, by vtable slot
 * or, because the interface is dual, through IDispatch with the listed DispIds. PreserveSig is not
 * set, so the native side returns an HRESULT and a failing one surfaces as an exception rather
 * than a return code. The interface itself enforces no call order between its methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid is the IID the runtime queries for when a COM object is cast to this type, and the
    /// cast throws InvalidCastException if the object lacks it. The vtable is built from the
    /// members declared here in declaration order, with each property's getter before its setter,
    /// so inserting, removing or reordering members shifts every later slot and sends calls to the
    /// wrong native method.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("B8E2CB10-C8DE-4225-ABBB-6CE77FF04FFA")]
    public interface IScanControllerV20 : IScanControllerV19
    {
        /// <summary>
        /// Strings travel as BSTRs and the controller arguments as COM interface pointers; [In]
        /// means nothing is marshaled back to the caller. StartV2 and StartV3 below take the same
        /// leading arguments. StartV2 inserts a cloud controller, and StartV3 splits the product
        /// data into code, version and build strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Stop();
        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN arrives as object[], and each element is a runtime-callable
        /// wrapper around one returned COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        /// <summary>
        /// Removes by position rather than by id. An index only has meaning against a count read
        /// from GetNumScheduledScans, and the native side decides what an out-of-range index does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void RemoveScheduledScan([In] int index);
        /// <summary>
        /// The count comes back through an out parameter rather than a return value, but both forms
        /// marshal to the same HRESULT-returning native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        /// <summary>
        /// Exclusions are addressed by string id here, and GetScanExclusionIDs returns ids in the
        /// same string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The [return: MarshalAs] maps the native trailing out-pointer to a SAFEARRAY of VT_BSTR
        /// onto the managed return value. The native method therefore takes no inputs and just that
        /// one retval pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        [DispId(0x11)]
        string[] GetScanExclusionIDs();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x13)]
        void ClearScanExclusions();
        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so the native side sees
        /// -1 for true and 0 for false. The getter and setter share DispId 0x16, and IDispatch
        /// callers tell them apart only by invoke kind.
        /// </summary>
        [DispId(0x16)]
        bool AutoClean { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x17)]
        bool ScanArchives { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x18)]
        bool ScanExtra { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x19)]
        bool ScanRootkit { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The counters marshal as 64-bit unsigned VT_UI8 values. Like the options, each has a
        /// setter as well as a getter, and each accessor takes its own vtable slot.
        /// </summary>
        [DispId(0x1c)]
        ulong TotalScannedItems { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x1d)]
        ulong TotalThreatsDetected { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// DispId 30 is written in decimal. It equals 0x1e, which continues the hexadecimal run
        /// from 0x1d above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1f)]
        void FinishUpdate();
        /// <summary>
        /// Because PreserveSig is off, the runtime reads the native [out, retval] VARIANT_BOOL into
        /// this return value and throws on a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x20)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// DateTime marshals as an OLE Automation DATE. The time and the flag both come from one
        /// native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x21)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        /// <summary>
        /// The flag here is named pNoScanScheduled, with negative sense, whereas
        /// GetNextScheduledScanTimeEx reports pScanScheduled with positive sense. Take care not to
        /// mix them when switching between the two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x22)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x26)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        /// <summary>
        /// Returns three outputs from one call: the DATE, a pOnReboot flag and a pScanScheduled
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x29)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        [DispId(0x2a)]
        bool EnableShuriken { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Same argument order as Start, with pCloudController inserted before pProductVersion.
        /// Marshaling is positional, so swapping two interface arguments of different types fails
        /// to compile, but swapping the two BSTR paths would compile and pass them in the wrong
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x2b)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x2d)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x2e)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// Adds pProductCode and pProductBuild around pProductVersion. All three are BSTRs, so
        /// their order is checked only by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x2f)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(0x31)]
        ulong TotalPUPsDetected { [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// DispId(50) is 0x32, so the numbering runs on without a gap from 0x31 to 0x33.
        /// </summary>
        [DispId(50)]
        ulong TotalPUMsDetected { [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x33)]
        bool CheckForUpdatesBeforeScans { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x34)]
        void GameModeEntered();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x35)]
        void GameModeExited();
        [DispId(0x36)]
        bool EnableShurikenAggressiveMode { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x37)]
        bool DisableLinking { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x38)]
        bool AllowNetworkPaths { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x39)]
        bool UseMinimalWhitelisting { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x3a)]
        bool EnableAME { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x3b)]
        bool EnableDDSIG { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// DispId(60) is 0x3c, following 0x3b. No member of this interface uses 0x3d to 0x3f before
        /// GetScheduledScanIDsV4 at 0x40.
        /// </summary>
        [DispId(60)]
        bool DisableIG { [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// This and GetScheduledScanIDsV5 share one marshaled shape, a SAFEARRAY of BSTR ids, but
        /// each has its own DispId and vtable slot. Calling one through the other's signature would
        /// therefore invoke a different native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x40)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
        [DispId(0x41)]
        bool EnableLASCache { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x42)]
        bool EnableDDSIGMalformedDetections { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x43)]
        bool EnableDDSIGAggressiveMode { [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x44)]
        bool EnableDDSGoodwareClassifications { [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x45)]
        bool EnableIGFiltersOverride { [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// DispId(70) is 0x46, which sits between 0x45 and 0x47.
        /// </summary>
        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection { [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x47)]
        bool EnableAMETestingMode { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x48)]
        bool DisableDDSBetterNameScan { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x49)]
        bool ForceDDSLicenseEntitlement { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The order of the attributes has no effect. The slot comes from where the method is
        /// declared, here after the accessors of the 0x49 property.
        /// </summary>
        [DispId(0x4d)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string[] GetScheduledScanIDsV5();
        /// <summary>
        /// These are signed 32-bit VT_I4 values. Nothing on the managed side checks their range, so
        /// a negative number reaches the native object as is.
        /// </summary>
        [DispId(0x4e)]
        int StartupScanTimeoutSeconds { [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x4f)]
        int IdleTimeTriggerSeconds { [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// DispId(80) is 0x50, falling between 0x4f and 0x51. Putting DispId and MethodImpl in one
        /// attribute list behaves the same as writing them in separate lists.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PowerIdleNotification([In] bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x51)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// As the last declared member, this takes the final vtable slot. New members must be added
        /// after it so that every existing slot keeps its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x52)]
        bool IsScanInProgress();
    }
}
