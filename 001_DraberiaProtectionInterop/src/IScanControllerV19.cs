/*
 * Declares the managed COM binding for a scan controller that is started with log, clean,
 * telemetry, update and license controllers, then driven through methods and configured through
 * boolean switches and 64-bit counters. The interface is dual and dispatchable, so callers can
 * reach it early-bound through its vtable or late-bound through the DispId numbers. Every member
 * carries new and InternalCall: the runtime supplies each call as a COM stub rather than a managed
 * body. Re-listing the inherited members gives this interface's own vtable those slots in declared
 * order, which is how a ComImport interface lines up with the native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
  /// <summary>
  /// ComImport with this Guid binds the interface to an existing COM IID, so casting a runtime
  /// callable wrapper to it performs QueryInterface for that IID and throws InvalidCastException if
  /// the object does not support it.
  /// </summary>
  [ComImport]
  [Guid("778103CC-4FA4-42AC-8981-D6F11ACC6B7F")]
  [TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  public interface IScanControllerV19 : IScanControllerV18
  {
    /// <summary>
    /// Strings travel as BSTRs and each controller as a COM interface pointer. Because PreserveSig
    /// is not set, a failing HRESULT from the native side is raised as a managed exception rather
    /// than returned.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Stop();

    /// <summary>
    /// The out array is a SAFEARRAY of IUnknown pointers, so each element arrives as an object
    /// wrapping a COM object and must be cast to whatever scanner interface it supports before use.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

    /// <summary>
    /// Removes by numeric position, whereas RemoveScheduledScanEx takes a string identifier
    /// instead.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void RemoveScheduledScan([In] int index);

    /// <summary>
    /// The count comes back through an out parameter, mirroring the native signature, rather than
    /// as a return value.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetNumScheduledScans(out int pNumScheduledScans);

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void RemoveScanExclusion([In][MarshalAs(UnmanagedType.BStr)] string pid);

    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetNumScanExclusions(out int pNumScanExclusions);

    /// <summary>
    /// The SAFEARRAY of BSTRs is marshaled into a managed string array; an empty native array
    /// yields an empty managed array.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    new string[] GetScanExclusionIDs();

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void ClearScanExclusions();

    /// <summary>
    /// Getter and setter share DispId 22; late-bound callers tell them apart by the property-get or
    /// property-put invoke flag. In a COM interface a bool is marshaled as VARIANT_BOOL by default.
    /// </summary>
    [DispId(22)]
    new bool AutoClean
    {
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(23)]
    new bool ScanArchives
    {
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(24)]
    new bool ScanExtra
    {
      [DispId(24)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(24)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(25)]
    new bool ScanRootkit
    {
      [DispId(25)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(25)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// This counter is a 64-bit unsigned value and has a setter as well as a getter, so managed
    /// code can overwrite what the native side reports.
    /// </summary>
    [DispId(28)]
    new ulong TotalScannedItems
    {
      [DispId(28)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(28)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(29)]
    new ulong TotalThreatsDetected
    {
      [DispId(29)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(29)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The timeout is passed by value as a 32-bit integer; no range check happens on this side of
    /// the boundary.
    /// </summary>
    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void PrepareUpdate([In] int timeoutMs);

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void FinishUpdate();

    /// <summary>
    /// Without PreserveSig the native out-retval value becomes the return value here, and a failure
    /// HRESULT becomes an exception.
    /// </summary>
    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new bool IsRebootNeededForInit();

    /// <summary>
    /// DateTime crosses COM as an OLE Automation DATE, which carries no time-zone kind, so the
    /// caller decides how to interpret it.
    /// </summary>
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

    /// <summary>
    /// The flag here is named for the negative case, unlike the pScanScheduled flag of
    /// GetNextScheduledScanTimeEx, so read each by its own sense.
    /// </summary>
    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void RemoveScheduledScanEx([In][MarshalAs(UnmanagedType.BStr)] string pid);

    /// <summary>
    /// Adds pOnReboot as an extra out value alongside the time and the scheduled flag.
    /// </summary>
    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

    [DispId(42)]
    new bool EnableShuriken
    {
      [DispId(42)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(42)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Takes the same arguments as Start plus a CloudController, which sits just before the product
    /// version string.
    /// </summary>
    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

    [DispId(45)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void PowerSuspendNotification();

    /// <summary>
    /// The argument tells the native side whether PowerSuspendNotification was delivered before
    /// this resume.
    /// </summary>
    [DispId(46)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void PowerResumeNotification([In] bool wasPowerSuspendCalled);

    /// <summary>
    /// Extends StartV2 with a product code and a product build string around the version string,
    /// for eleven arguments in all.
    /// </summary>
    [DispId(47)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void StartV3([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

    /// <summary>
    /// Like the other counters, this is a 64-bit unsigned value with both getter and setter
    /// exposed.
    /// </summary>
    [DispId(49)]
    new ulong TotalPUPsDetected
    {
      [DispId(49)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(49)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(50)]
    new ulong TotalPUMsDetected
    {
      [DispId(50)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(50)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(51)]
    new bool CheckForUpdatesBeforeScans
    {
      [DispId(51)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(51)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Paired with GameModeExited; both take no arguments and report failure only through an
    /// HRESULT-driven exception.
    /// </summary>
    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GameModeEntered();

    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void GameModeExited();

    /// <summary>
    /// Shares one DispId for get and put, as every property in this interface does.
    /// </summary>
    [DispId(54)]
    new bool EnableShurikenAggressiveMode
    {
      [DispId(54)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(54)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(55)]
    new bool DisableLinking
    {
      [DispId(55)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(55)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(56)]
    new bool AllowNetworkPaths
    {
      [DispId(56)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(56)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(57)]
    new bool UseMinimalWhitelisting
    {
      [DispId(57)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(57)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(58)]
    new bool EnableAME
    {
      [DispId(58)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(58)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(59)]
    new bool EnableDDSIG
    {
      [DispId(59)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(59)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(60)]
    new bool DisableIG
    {
      [DispId(60)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(60)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Returns identifiers the same way as GetScanExclusionIDs, marshaling a SAFEARRAY of BSTRs
    /// into a managed string array.
    /// </summary>
    [DispId(64)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    new string[] GetScheduledScanIDsV4();

    [DispId(65)]
    new bool EnableLASCache
    {
      [DispId(65)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(65)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(66)]
    new bool EnableDDSIGMalformedDetections
    {
      [DispId(66)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(66)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(67)]
    new bool EnableDDSIGAggressiveMode
    {
      [DispId(67)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(67)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(68)]
    new bool EnableDDSGoodwareClassifications
    {
      [DispId(68)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(68)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(69)]
    new bool EnableIGFiltersOverride
    {
      [DispId(69)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(69)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(70)]
    new bool EnhanceShurikenAnomalyDetection
    {
      [DispId(70)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(70)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(71)]
    new bool EnableAMETestingMode
    {
      [DispId(71)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(71)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(72)]
    new bool DisableDDSBetterNameScan
    {
      [DispId(72)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(72)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(73)]
    new bool ForceDDSLicenseEntitlement
    {
      [DispId(73)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(73)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Same marshaling as GetScheduledScanIDsV4; each variant is a separate native entry with its
    /// own DispId.
    /// </summary>
    [DispId(77)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    new string[] GetScheduledScanIDsV5();

    /// <summary>
    /// The idle state is passed by value as a VARIANT_BOOL; no state is kept on the managed side.
    /// </summary>
    [DispId(80)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void PowerIdleNotification([In] bool isIdle);

    /// <summary>
    /// Passes the current power source as a single boolean, with true for plugged in per the
    /// parameter name.
    /// </summary>
    [DispId(81)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void PowerSourceNotification([In] bool isPluggedIn);

    /// <summary>
    /// Each call crosses the COM boundary and reads live native state, so the answer can change
    /// between two calls.
    /// </summary>
    [DispId(82)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new bool IsScanInProgress();
  }
}
