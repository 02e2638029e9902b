/*
 * Declares a managed view of a COM dual interface, so that .NET code can drive a scan controller
 * object that lives outside the runtime. Through it a caller starts the object with host-supplied
 * controller objects, lists and removes scheduled scans and exclusions, sets scan options through
 * properties, and relays update, power and game-mode notifications. There is no managed
 * implementation; the runtime wraps the COM object and forwards each call to it. Early-bound calls
 * reach members by vtable slot in declaration order, while late-bound calls use the DispId
 * numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport and the Guid bind this declaration to an existing COM interface identifier. If the
    /// object does not answer QueryInterface for that Guid, casting to this type throws
    /// InvalidCastException.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("EBA4A79D-9F4E-4E7A-AC00-49ECE23C20B6")]
    public interface IScanControllerV21 : IScanControllerV20
    {
        /// <summary>
        /// Each controller is handed over as a COM interface pointer and each string as a BSTR.
        /// Because the signature does not preserve HRESULTs, a failure code from the object
        /// surfaces as a COMException.
        /// </summary>
        [DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [DispId(2)]
        void Stop();
        /// <summary>
        /// The VT_UNKNOWN safe array arrives as object[], with one runtime wrapper per IUnknown
        /// pointer. Each element must be cast to a specific interface before its members can be
        /// called.
        /// </summary>
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        /// <summary>
        /// Removes by position, so it pairs with the count from GetNumScheduledScans.
        /// RemoveScheduledScanEx removes by string identifier instead.
        /// </summary>
        [DispId(8)]
        void RemoveScheduledScan([In] int index);
        [DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        [DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The BSTR safe array comes back as the retval and is converted into a managed string
        /// array.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        [DispId(19)]
        void ClearScanExclusions();
        [DispId(22)]
        bool AutoClean { get; [param: In]set; }
        [DispId(23)]
        bool ScanArchives { get; [param: In]set; }
        [DispId(24)]
        bool ScanExtra { get; [param: In]set; }
        [DispId(25)]
        bool ScanRootkit { get; [param: In]set; }
        /// <summary>
        /// Both counters map to unsigned 64-bit values and are writable as well as readable, so a
        /// caller can also reset them.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems { get; [param: In]set; }
        [DispId(29)]
        ulong TotalThreatsDetected { get; [param: In]set; }
        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        [DispId(31)]
        void FinishUpdate();
        [DispId(32)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// Each DateTime out value is marshalled from an OLE Automation DATE, and the flag is
        /// returned alongside it through a second out parameter.
        /// </summary>
        [DispId(33)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        [DispId(34)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [DispId(38)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [DispId(41)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        [DispId(42)]
        bool EnableShuriken { get; [param: In]set; }
        /// <summary>
        /// Matches Start but adds a CloudController argument between the license controller and the
        /// version string. Argument order must stay exactly as declared, because the arguments are
        /// passed positionally.
        /// </summary>
        [DispId(43)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [DispId(45)]
        void PowerSuspendNotification();
        [DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// Extends StartV2 by replacing the single version string with three strings: product code,
        /// version and build.
        /// </summary>
        [DispId(47)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(49)]
        ulong TotalPUPsDetected { get; [param: In]set; }
        [DispId(50)]
        ulong TotalPUMsDetected { get; [param: In]set; }
        [DispId(51)]
        bool CheckForUpdatesBeforeScans { get; [param: In]set; }
        [DispId(52)]
        void GameModeEntered();
        [DispId(53)]
        void GameModeExited();
        [DispId(54)]
        bool EnableShurikenAggressiveMode { get; [param: In]set; }
        [DispId(55)]
        bool DisableLinking { get; [param: In]set; }
        [DispId(56)]
        bool AllowNetworkPaths { get; [param: In]set; }
        [DispId(57)]
        bool UseMinimalWhitelisting { get; [param: In]set; }
        [DispId(58)]
        bool EnableAME { get; [param: In]set; }
        [DispId(59)]
        bool EnableDDSIG { get; [param: In]set; }
        [DispId(60)]
        bool DisableIG { get; [param: In]set; }
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
        [DispId(65)]
        bool EnableLASCache { get; [param: In]set; }
        [DispId(66)]
        bool EnableDDSIGMalformedDetections { get; [param: In]set; }
        [DispId(67)]
        bool EnableDDSIGAggressiveMode { get; [param: In]set; }
        [DispId(68)]
        bool EnableDDSGoodwareClassifications { get; [param: In]set; }
        [DispId(69)]
        bool EnableIGFiltersOverride { get; [param: In]set; }
        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection { get; [param: In]set; }
        [DispId(71)]
        bool EnableAMETestingMode { get; [param: In]set; }
        [DispId(72)]
        bool DisableDDSBetterNameScan { get; [param: In]set; }
        [DispId(73)]
        bool ForceDDSLicenseEntitlement { get; [param: In]set; }
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV5();
        /// <summary>
        /// Both values are plain 32-bit integers, and nothing in the declaration limits them to any
        /// range.
        /// </summary>
        [DispId(78)]
        int StartupScanTimeoutSeconds { get; [param: In]set; }
        [DispId(79)]
        int IdleTimeTriggerSeconds { get; [param: In]set; }
        [DispId(80)]
        void PowerIdleNotification([In] bool isIdle);
        [DispId(81)]
        void PowerSourceNotification([In] bool isPluggedIn);
        /// <summary>
        /// Returns its answer as a retval, so a failing HRESULT is thrown as an exception rather
        /// than read as false.
        /// </summary>
        [DispId(82)]
        bool IsScanInProgress();
    }
}
