/*
 * Declares the COM contract through which managed code drives a native scan controller. Through
 * it, callers start the controller with paths and controller callback objects, stop it, manage
 * scheduled scans and scan exclusions, read and set scan options and counters, and send power,
 * idle, game-mode and update notifications. No logic lives here: the runtime forwards each call to
 * the COM object and marshals arguments as the attributes state. The interface is dual, so each
 * member is reachable through its vtable slot and through IDispatch by DispId. Early-bound calls
 * use declaration order, so members must not be reordered or inserted.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The runtime passes this GUID to QueryInterface when an RCW is cast to this type, so it must
    /// match the native interface ID or the cast throws InvalidCastException.
    /// </summary>
    [Guid("716C74C4-80C9-4CEB-A5E6-9E3F5F209D9B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IScanControllerV24 : IScanControllerV23 {
        
        /// <summary>
        /// Strings cross as BSTRs and each controller as an interface pointer. Since the signature
        /// returns void, a failing HRESULT from the object surfaces as a thrown exception rather
        /// than a return value.
        /// </summary>
        [DispId(1)]
        void Start([In] [MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        
        [DispId(2)]
        void Stop();
        
        /// <summary>
        /// The runtime converts the SAFEARRAY of VT_UNKNOWN into an object[] of runtime callable
        /// wrappers and hands it back through the out parameter.
        /// </summary>
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        
        /// <summary>
        /// Scheduled scans are addressed here by integer position, while RemoveScheduledScanEx at
        /// DispId 38 uses a string ID. No range check happens on the managed side, so any bound on
        /// index is enforced by the COM object.
        /// </summary>
        [DispId(8)]
        void RemoveScheduledScan([In] int index);
        
        [DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        
        [DispId(14)]
        void RemoveScanExclusion([In] [MarshalAs(UnmanagedType.BStr)] string pid);
        
        [DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        
        /// <summary>
        /// Unlike the out-parameter getters, this returns its SAFEARRAY of BSTRs as the method
        /// result, which the runtime turns into a string[] only after a successful HRESULT.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        
        [DispId(19)]
        void ClearScanExclusions();
        
        /// <summary>
        /// Getter and setter share DispId 22, and IDispatch callers tell them apart by invoke kind
        /// (property get versus property put). A bool marshals as VARIANT_BOOL by default in COM
        /// interop.
        /// </summary>
        [DispId(22)]
        bool AutoClean {
            [DispId(22)]
            get;
            [DispId(22)]
            set;
        }
        
        [DispId(23)]
        bool ScanArchives {
            [DispId(23)]
            get;
            [DispId(23)]
            set;
        }
        
        [DispId(24)]
        bool ScanExtra {
            [DispId(24)]
            get;
            [DispId(24)]
            set;
        }
        
        [DispId(25)]
        bool ScanRootkit {
            [DispId(25)]
            get;
            [DispId(25)]
            set;
        }
        
        /// <summary>
        /// The counters are unsigned 64-bit and settable, so a caller can overwrite or reset them.
        /// A ulong crosses as VT_UI8.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems {
            [DispId(28)]
            get;
            [DispId(28)]
            set;
        }
        
        [DispId(29)]
        ulong TotalThreatsDetected {
            [DispId(29)]
            get;
            [DispId(29)]
            set;
        }
        
        /// <summary>
        /// The timeout is in milliseconds, while StartupScanTimeoutSeconds and
        /// IdleTimeTriggerSeconds are in seconds. A 30-second wait is 30000 here but 30 there.
        /// </summary>
        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        
        [DispId(31)]
        void FinishUpdate();
        
        [DispId(32)]
        bool IsRebootNeededForInit();
        
        /// <summary>
        /// The DateTime is converted from an OLE DATE value. Both outputs come from one call, so
        /// the time and its flag describe the same read.
        /// </summary>
        [DispId(33)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        
        [DispId(34)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        
        [DispId(38)]
        void RemoveScheduledScanEx([In] [MarshalAs(UnmanagedType.BStr)] string pid);
        
        /// <summary>
        /// Returns three outputs in one call, where GetNextScheduledScanTime at DispId 34 returns
        /// two.
        /// </summary>
        [DispId(41)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        
        [DispId(42)]
        bool EnableShuriken {
            [DispId(42)]
            get;
            [DispId(42)]
            set;
        }
        
        /// <summary>
        /// Takes the same arguments as Start with a CloudController inserted before the version
        /// string. COM arguments are positional, so this order must match the native signature.
        /// </summary>
        [DispId(43)]
        void StartV2([In] [MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        
        [DispId(45)]
        void PowerSuspendNotification();
        
        [DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// Extends StartV2's list: after the cloud controller, the product identity is passed as
        /// three strings (code, version and build) instead of one version string.
        /// </summary>
        [DispId(47)]
        void StartV3([In] [MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [DispId(49)]
        ulong TotalPUPsDetected {
            [DispId(49)]
            get;
            [DispId(49)]
            set;
        }
        
        [DispId(50)]
        ulong TotalPUMsDetected {
            [DispId(50)]
            get;
            [DispId(50)]
            set;
        }
        
        [DispId(51)]
        bool CheckForUpdatesBeforeScans {
            [DispId(51)]
            get;
            [DispId(51)]
            set;
        }
        
        [DispId(52)]
        void GameModeEntered();
        
        [DispId(53)]
        void GameModeExited();
        
        [DispId(54)]
        bool EnableShurikenAggressiveMode {
            [DispId(54)]
            get;
            [DispId(54)]
            set;
        }
        
        [DispId(55)]
        bool DisableLinking {
            [DispId(55)]
            get;
            [DispId(55)]
            set;
        }
        
        [DispId(56)]
        bool AllowNetworkPaths {
            [DispId(56)]
            get;
            [DispId(56)]
            set;
        }
        
        [DispId(57)]
        bool UseMinimalWhitelisting {
            [DispId(57)]
            get;
            [DispId(57)]
            set;
        }
        
        [DispId(58)]
        bool EnableAME {
            [DispId(58)]
            get;
            [DispId(58)]
            set;
        }
        
        [DispId(59)]
        bool EnableDDSIG {
            [DispId(59)]
            get;
            [DispId(59)]
            set;
        }
        
        [DispId(60)]
        bool DisableIG {
            [DispId(60)]
            get;
            [DispId(60)]
            set;
        }
        
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
        
        [DispId(65)]
        bool EnableLASCache {
            [DispId(65)]
            get;
            [DispId(65)]
            set;
        }
        
        [DispId(66)]
        bool EnableDDSIGMalformedDetections {
            [DispId(66)]
            get;
            [DispId(66)]
            set;
        }
        
        [DispId(67)]
        bool EnableDDSIGAggressiveMode {
            [DispId(67)]
            get;
            [DispId(67)]
            set;
        }
        
        [DispId(68)]
        bool EnableDDSGoodwareClassifications {
            [DispId(68)]
            get;
            [DispId(68)]
            set;
        }
        
        [DispId(69)]
        bool EnableIGFiltersOverride {
            [DispId(69)]
            get;
            [DispId(69)]
            set;
        }
        
        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection {
            [DispId(70)]
            get;
            [DispId(70)]
            set;
        }
        
        [DispId(71)]
        bool EnableAMETestingMode {
            [DispId(71)]
            get;
            [DispId(71)]
            set;
        }
        
        [DispId(72)]
        bool DisableDDSBetterNameScan {
            [DispId(72)]
            get;
            [DispId(72)]
            set;
        }
        
        [DispId(73)]
        bool ForceDDSLicenseEntitlement {
            [DispId(73)]
            get;
            [DispId(73)]
            set;
        }
        
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV5();
        
        /// <summary>
        /// This is declared as a signed int, so negative values can be set from managed code. What
        /// zero or a negative value means is left to the COM object.
        /// </summary>
        [DispId(78)]
        int StartupScanTimeoutSeconds {
            [DispId(78)]
            get;
            [DispId(78)]
            set;
        }
        
        [DispId(79)]
        int IdleTimeTriggerSeconds {
            [DispId(79)]
            get;
            [DispId(79)]
            set;
        }
        
        /// <summary>
        /// The single bool carries the idle state, so one call reports either transition.
        /// </summary>
        [DispId(80)]
        void PowerIdleNotification([In] bool isIdle);
        
        [DispId(81)]
        void PowerSourceNotification([In] bool isPluggedIn);
        
        [DispId(82)]
        bool IsScanInProgress();
        
        /// <summary>
        /// An unsigned 64-bit value, so limits above uint.MaxValue fit without overflow. For
        /// example, 5368709120 is stored as given.
        /// </summary>
        [DispId(84)]
        ulong MaxScanFileSize {
            [DispId(84)]
            get;
            [DispId(84)]
            set;
        }
        
        /// <summary>
        /// This and PowerIdleNotification at DispId 80 both take an isIdle flag but are separate
        /// dispatch entries, so a caller must choose the one it means.
        /// </summary>
        [DispId(85)]
        void ServerIdleNotification([In] bool isIdle);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure is reported only through an exception
        /// raised from the HRESULT.
        /// </summary>
        [DispId(87)]
        void RefreshSystemPathsNotification();
    }
}
