/*
 * Declares the managed view of a COM dual interface for a scan controller, reached through a
 * runtime-callable wrapper. It covers starting and stopping the controller with folder paths,
 * version strings and callback controller objects, and managing scheduled scans and scan
 * exclusions by position or string ID. It also reads and writes counters and option flags, and
 * forwards power, idle, server-idle and game-mode notifications. Each call carries an HRESULT that
 * the runtime turns into an exception on failure, with out parameters and return values filled
 * from the COM side's results.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid is the interface ID the runtime asks for through QueryInterface when a wrapper is
    /// cast to this type; if the object does not answer it, the cast throws InvalidCastException.
    /// With no InterfaceType attribute a ComImport interface is treated as dual, so vtable slots
    /// follow the declaration order here: reordering, inserting or removing members shifts every
    /// later slot and sends early-bound calls to the wrong native method. FDual also exposes each
    /// member to late binding by its DispId.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("E3B068E5-020E-4E96-AE08-76292A138FB8")]
    [ComImport]
    public interface IScanControllerV22 : IScanControllerV21
    {
        /// <summary>
        /// Strings go across as BSTRs and the controller arguments as COM interface pointers, which
        /// gives the COM side objects it can call back into. The In attributes mean nothing is
        /// marshaled back to the caller. Arguments bind by position, so they must stay in this
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.Interface), In] LogController pLogController, [MarshalAs(UnmanagedType.Interface), In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface), In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface), In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface), In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion);

        /// <summary>
        /// Takes no arguments; a failing HRESULT surfaces as a COMException rather than being
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();

        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN becomes an object array whose elements are COM wrappers.
        /// Callers cast each element to the interface they need, and that cast performs its own
        /// QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// Removes a scheduled scan by its integer position, passed by value, unlike
        /// RemoveScheduledScanEx below, which takes a string ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void RemoveScheduledScan([In] int index);

        /// <summary>
        /// The void signature with an out parameter maps to a COM method that writes the count
        /// through a pointer. If the HRESULT signals failure, the exception is thrown before the
        /// out value can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);

        /// <summary>
        /// The ID is passed as a BSTR input only, matching the strings returned by
        /// GetScanExclusionIDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void RemoveScanExclusion([MarshalAs(UnmanagedType.BStr), In] string pid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);

        /// <summary>
        /// The COM retval is a SAFEARRAY of BSTRs that the marshaler converts to a managed string
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();

        /// <summary>
        /// Has no arguments or results; failure is reported only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ClearScanExclusions();

        /// <summary>
        /// The getter and setter share DispId 22, so a late-bound caller reaches both through one
        /// ID with property-get or property-put. In the vtable they take two consecutive slots,
        /// getter first. The bool travels as VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(22)]
        bool AutoClean
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(22)]
            set;
        }

        [DispId(23)]
        bool ScanArchives
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(23)]
            set;
        }

        [DispId(24)]
        bool ScanExtra
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(24)]
            set;
        }

        [DispId(25)]
        bool ScanRootkit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(25)]
            set;
        }

        /// <summary>
        /// The ulong maps to a 64-bit unsigned VT_UI8. The counter has a setter, so callers can
        /// write it, for example back to 0, as well as read it.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28)]
            set;
        }

        [DispId(29)]
        ulong TotalThreatsDetected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(29)]
            set;
        }

        /// <summary>
        /// The timeout is a 32-bit signed int passed by value. The managed side applies no range
        /// check, so a negative value goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);

        /// <summary>
        /// Takes no arguments, like PrepareUpdate's counterpart name suggests; any failure is
        /// raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void FinishUpdate();

        /// <summary>
        /// The bool result is the method's COM retval, converted from VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// Both values come back through out parameters in one call. The DateTime is marshaled from
        /// an OLE Automation DATE, which has no time zone, so the resulting DateTime's Kind is
        /// Unspecified.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

        /// <summary>
        /// Same DATE marshaling as GetLastScanTime, with its own flag returned alongside the time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

        /// <summary>
        /// Removes a scheduled scan by string ID, sent as a BSTR, in contrast to the index-based
        /// RemoveScheduledScan.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void RemoveScheduledScanEx([MarshalAs(UnmanagedType.BStr), In] string pid);

        /// <summary>
        /// Fills three out parameters in a single call, a time and two flags, so callers read them
        /// together instead of in separate round trips.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

        /// <summary>
        /// Another shared-DispId bool option; every option property below follows the same get/put
        /// pattern with VARIANT_BOOL values.
        /// </summary>
        [DispId(42)]
        bool EnableShuriken
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(42)]
            set;
        }

        /// <summary>
        /// Takes the same arguments as Start plus a CloudController inserted just before the
        /// product version string, so the version moves one position later.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void StartV2([MarshalAs(UnmanagedType.BStr), In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.Interface), In] LogController pLogController, [MarshalAs(UnmanagedType.Interface), In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface), In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface), In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface), In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface), In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion);

        /// <summary>
        /// Has no arguments and is paired with PowerResumeNotification below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void PowerSuspendNotification();

        /// <summary>
        /// The single bool is passed by value as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Extends StartV2's argument list with a product code before the version and a build
        /// string after it. All three strings are BSTRs and bind by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void StartV3([MarshalAs(UnmanagedType.BStr), In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.Interface), In] LogController pLogController, [MarshalAs(UnmanagedType.Interface), In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface), In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface), In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface), In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface), In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr), In] string pProductCode, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion, [MarshalAs(UnmanagedType.BStr), In] string pProductBuild);

        /// <summary>
        /// A 64-bit unsigned counter with a read/write pair on DispId 49, like TotalScannedItems.
        /// </summary>
        [DispId(49)]
        ulong TotalPUPsDetected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(49)]
            set;
        }

        /// <summary>
        /// A 64-bit unsigned counter with a read/write pair on DispId 50.
        /// </summary>
        [DispId(50)]
        ulong TotalPUMsDetected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(50)]
            set;
        }

        [DispId(51)]
        bool CheckForUpdatesBeforeScans
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(51)]
            set;
        }

        /// <summary>
        /// GameModeEntered and GameModeExited take no arguments and return only an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void GameModeEntered();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void GameModeExited();

        [DispId(54)]
        bool EnableShurikenAggressiveMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(54)]
            set;
        }

        [DispId(55)]
        bool DisableLinking
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(55)]
            set;
        }

        [DispId(56)]
        bool AllowNetworkPaths
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(56)]
            set;
        }

        [DispId(57)]
        bool UseMinimalWhitelisting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(57)]
            set;
        }

        [DispId(58)]
        bool EnableAME
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(58)]
            set;
        }

        [DispId(59)]
        bool EnableDDSIG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(59)]
            set;
        }

        [DispId(60)]
        bool DisableIG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(60)]
            set;
        }

        /// <summary>
        /// Has the same shape as GetScanExclusionIDs but reads scheduled scan IDs. It has a vtable
        /// slot and DispId separate from GetScheduledScanIDsV5, so callers pick one explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();

        [DispId(65)]
        bool EnableLASCache
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(65)]
            set;
        }

        [DispId(66)]
        bool EnableDDSIGMalformedDetections
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(66)]
            set;
        }

        [DispId(67)]
        bool EnableDDSIGAggressiveMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(67)]
            set;
        }

        [DispId(68)]
        bool EnableDDSGoodwareClassifications
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(68)]
            set;
        }

        [DispId(69)]
        bool EnableIGFiltersOverride
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(69)]
            set;
        }

        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(70)]
            set;
        }

        [DispId(71)]
        bool EnableAMETestingMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(71)]
            set;
        }

        [DispId(72)]
        bool DisableDDSBetterNameScan
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(72)]
            set;
        }

        [DispId(73)]
        bool ForceDDSLicenseEntitlement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(73)]
            set;
        }

        /// <summary>
        /// Same BSTR SAFEARRAY return as GetScheduledScanIDsV4, under its own DispId 77.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV5();

        /// <summary>
        /// A 32-bit signed int property; nothing on the managed side restricts it to non-negative
        /// values.
        /// </summary>
        [DispId(78)]
        int StartupScanTimeoutSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(78)]
            set;
        }

        /// <summary>
        /// Read/write 32-bit signed int on DispId 79, with the same lack of range checks.
        /// </summary>
        [DispId(79)]
        int IdleTimeTriggerSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(79)]
            set;
        }

        /// <summary>
        /// Each of these notifications carries one VARIANT_BOOL by value and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        void PowerIdleNotification([In] bool isIdle);

        /// <summary>
        /// Takes one bool by value; like PowerIdleNotification, it returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void PowerSourceNotification([In] bool isPluggedIn);

        /// <summary>
        /// Returns its bool as the COM retval, like IsRebootNeededForInit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        bool IsScanInProgress();

        /// <summary>
        /// A 64-bit unsigned size property, so values above the 32-bit range go through intact.
        /// </summary>
        [DispId(84)]
        ulong MaxScanFileSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(84)]
            set;
        }

        /// <summary>
        /// Has the same single by-value bool shape as PowerIdleNotification, under DispId 85.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void ServerIdleNotification([In] bool isIdle);
    }
}
