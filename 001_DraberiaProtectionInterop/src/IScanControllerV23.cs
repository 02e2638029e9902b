/*
 * Declares a COM interface through which managed code drives a native scan controller. The runtime
 * routes each call through the native object's vtable, or through IDispatch by DispId for
 * late-bound callers, and converts values on the way: strings to BSTRs, arrays to SAFEARRAYs,
 * DateTime to OLE dates and bool to VARIANT_BOOL. Callers hand controller objects to one of the
 * Start methods, read and write settings and counters as properties, manage scheduled scans and
 * exclusions by index or ID string, and forward power, idle and game-mode events. None of the
 * members uses PreserveSig, so a failing HRESULT from any of them is thrown as an exception
 * instead of being returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid is the IID the runtime asks for in QueryInterface when a COM object is cast to this
    /// interface, so changing it makes that cast fail. The flags mark the interface as dual and
    /// dispatchable, so each member is reachable both by vtable slot and by DispId. They also mark
    /// it non-extensible, so late-bound callers cannot add members at run time.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("6EBDF088-E9E1-42A9-A5C2-99242C338948")]
    public interface IScanControllerV23 : IScanControllerV22
    {
        /// <summary>
        /// Vtable slots come from the order in which members are declared here, placed after
        /// IUnknown's three slots and IDispatch's four. Start is therefore slot 7, Stop slot 8 and
        /// GetActiveScanners slot 9. Moving, inserting or deleting a member shifts every later slot
        /// and sends calls to the wrong native method. The DispId gaps, such as 3, 4, 6 and 7, do
        /// not affect slots. Arguments are passed by position, and each string goes out as a BSTR
        /// and each controller as an interface pointer.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        /// <summary>
        /// Takes no arguments and returns nothing, so a failure reaches the caller only as a thrown
        /// exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Stop();

        /// <summary>
        /// The out SAFEARRAY of VT_UNKNOWN arrives as an object[] whose elements wrap IUnknown
        /// pointers. A caller casts each element to the interface it needs, and a cast the native
        /// object does not support throws InvalidCastException.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// Removes a scan by position, whereas RemoveScheduledScanEx takes an ID string. Any index
        /// the native object rejects comes back as an exception, not as a return value.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScan([In] int index);

        /// <summary>
        /// The count comes through an out int instead of a return value because the native
        /// signature has no retval parameter. Callers must therefore declare a variable to receive
        /// it.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScheduledScans(out int pNumScheduledScans);

        /// <summary>
        /// Takes the ID as a BSTR, which is the same string type that GetScanExclusionIDs returns.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScanExclusion([In][MarshalAs(UnmanagedType.BStr)] string pid);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScanExclusions(out int pNumScanExclusions);

        /// <summary>
        /// The retval SAFEARRAY of BSTR is converted into a new managed string[]. Holding on to the
        /// array therefore does not keep the native list alive, and the array does not change when
        /// the list later changes.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();

        /// <summary>
        /// Takes no arguments; afterwards GetNumScanExclusions and GetScanExclusionIDs read the
        /// native list directly, with nothing cached on the managed side.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearScanExclusions();

        /// <summary>
        /// Each property takes two vtable slots, getter first and then setter, and one IDispatch
        /// get/put pair that shares a single DispId. Accessor order is therefore part of the
        /// layout: AutoClean uses slots 16 and 17. Bool values cross as VARIANT_BOOL.
        /// </summary>
        [DispId(22)]
        bool AutoClean
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(23)]
        bool ScanArchives
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(24)]
        bool ScanExtra
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(25)]
        bool ScanRootkit
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The counters are unsigned 64-bit, so counts beyond int range pass unchanged. They also
        /// have setters, so managed code can write a value back as well as read it.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(29)]
        ulong TotalThreatsDetected
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The timeout is a signed 32-bit value passed as is, and the marshaler applies no range
        /// check. A negative or zero value reaches the native side unchanged.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FinishUpdate();

        /// <summary>
        /// The bool is the native retval VARIANT_BOOL. Because an error HRESULT throws, a false
        /// result always comes from a successful call; IsScanInProgress behaves the same way.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// Each DateTime crosses as an OLE Automation DATE, which carries no time zone. The value
        /// arrives with Kind Unspecified, and converting it to UTC or local time is up to the
        /// caller.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

        /// <summary>
        /// This form reports the schedule flag as pNoScanScheduled, while the Ex form at DispId 41
        /// reports pScanScheduled plus pOnReboot. The two flags are named with opposite sense, so a
        /// test written for one form should not be reused unchanged for the other.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

        /// <summary>
        /// Takes the ID as a BSTR, which is the same type that GetScheduledScanIDsV4 and
        /// GetScheduledScanIDsV5 return.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScanEx([In][MarshalAs(UnmanagedType.BStr)] string pid);

        /// <summary>
        /// Fills three out values in one call, namely the time and two flags, each converted
        /// separately (DATE to DateTime, VARIANT_BOOL to bool).
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

        /// <summary>
        /// Boolean switches such as this one are plain VARIANT_BOOL properties. Reading one after
        /// writing it returns whatever the native object stores, with no managed-side caching.
        /// </summary>
        [DispId(42)]
        bool EnableShuriken
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes the same first seven arguments as Start, with a CloudController inserted before
        /// the version string. Because arguments are positional, a caller moving from Start must
        /// insert the extra argument in that place, or the version string lands in the wrong
        /// parameter.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        /// <summary>
        /// Takes no arguments; PowerResumeNotification's flag lets the caller state whether this
        /// call was made before the matching resume.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerSuspendNotification();

        /// <summary>
        /// The flag crosses as VARIANT_BOOL. A caller sets it from its own record of having called
        /// PowerSuspendNotification, because the interface keeps no such state itself.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Extends StartV2's argument list with product code and build strings around the version,
        /// giving eleven positional arguments. All three trailing strings are BSTRs, so swapping
        /// two of them compiles without error and passes wrong values.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV3([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// Like the other counters, this is an unsigned 64-bit get/put pair occupying two
        /// consecutive vtable slots.
        /// </summary>
        [DispId(49)]
        ulong TotalPUPsDetected
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(50)]
        ulong TotalPUMsDetected
        {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like the other switches, this is a VARIANT_BOOL get/put pair. Its two slots sit between
        /// those of TotalPUMsDetected and GameModeEntered.
        /// </summary>
        [DispId(51)]
        bool CheckForUpdatesBeforeScans
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both game-mode calls take no arguments, so the caller must send them as a matching pair;
        /// nothing in the interface tracks which one was sent last.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeEntered();

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeExited();

        [DispId(54)]
        bool EnableShurikenAggressiveMode
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(55)]
        bool DisableLinking
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(56)]
        bool AllowNetworkPaths
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(57)]
        bool UseMinimalWhitelisting
        {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(58)]
        bool EnableAME
        {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(59)]
        bool EnableDDSIG
        {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(60)]
        bool DisableIG
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Has the same SAFEARRAY-of-BSTR marshaling as GetScanExclusionIDs. The V4 and V5 methods
        /// have separate DispIds and slots, so each reaches its own native method.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();

        [DispId(65)]
        bool EnableLASCache
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(66)]
        bool EnableDDSIGMalformedDetections
        {
            [DispId(66)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(66)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(67)]
        bool EnableDDSIGAggressiveMode
        {
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(68)]
        bool EnableDDSGoodwareClassifications
        {
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(69)]
        bool EnableIGFiltersOverride
        {
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection
        {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(71)]
        bool EnableAMETestingMode
        {
            [DispId(71)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(71)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(72)]
        bool DisableDDSBetterNameScan
        {
            [DispId(72)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(72)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(73)]
        bool ForceDDSLicenseEntitlement
        {
            [DispId(73)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(73)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a fresh managed string[] on each call, so successive results can be compared
        /// without aliasing.
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV5();

        /// <summary>
        /// Both timing properties are signed 32-bit values in seconds according to their names. No
        /// range is checked on the managed side, so a negative value is passed through unchanged.
        /// </summary>
        [DispId(78)]
        int StartupScanTimeoutSeconds
        {
            [DispId(78)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(78)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(79)]
        int IdleTimeTriggerSeconds
        {
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Each power and idle notification carries a single VARIANT_BOOL that describes the new
        /// state, such as idle or not, or plugged in or not.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerIdleNotification([In] bool isIdle);

        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerSourceNotification([In] bool isPluggedIn);

        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsScanInProgress();

        /// <summary>
        /// An unsigned 64-bit size, so values above 4 GB (for example 5368709120) pass without
        /// truncation.
        /// </summary>
        [DispId(84)]
        ulong MaxScanFileSize
        {
            [DispId(84)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(84)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The last declared member, so it holds the highest vtable slot. Any new member must be
        /// added below it so that existing slot numbers do not move.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ServerIdleNotification([In] bool isIdle);
    }
}
