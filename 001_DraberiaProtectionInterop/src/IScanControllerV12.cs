/*
 * Declares the managed view of an unmanaged scan controller that the runtime reaches through COM
 * rather than implementing itself. Start, StartV2 and StartV3 each hand over two paths, a set of
 * controller interfaces and product strings, and later calls toggle scan options, manage scheduled
 * scans and exclusions, and relay update, power and game-mode events. Because of the ComImport
 * default of PreserveSig false, a failing HRESULT from any member surfaces as an exception, and a
 * declared return value is the method's retval out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid is the interface ID used when querying the COM object, and FDual with FDispatchable
    /// means members are reachable both through the vtable and through IDispatch by the DispId
    /// values below.
    /// </summary>
    [ComImport]
    [Guid("B38EDC4F-A2CD-4F76-8607-F123FE4031D5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanControllerV12 : IScanControllerV11
    {
        /// <summary>
        /// BStr arguments cross as COM strings, and each controller argument is passed as a COM
        /// interface pointer to the unmanaged side.
        /// </summary>
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        [DispId(2)]
        void Stop();

        /// <summary>
        /// The runtime turns the returned SAFEARRAY of IUnknown pointers into object[], each
        /// element a runtime callable wrapper.
        /// </summary>
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// Removes a schedule entry by integer position, while RemoveScheduledScanEx removes one by
        /// string id.
        /// </summary>
        [DispId(8)]
        void RemoveScheduledScan([In] int index);

        [DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);

        [DispId(14)]
        void RemoveScanExclusion([In][MarshalAs(UnmanagedType.BStr)] string pid);

        [DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);

        /// <summary>
        /// The SAFEARRAY of BSTR that COM returns arrives as a string[].
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();

        [DispId(19)]
        void ClearScanExclusions();

        /// <summary>
        /// For every property, get and set share one DispId, so IDispatch tells them apart by
        /// invoke kind rather than by id.
        /// </summary>
        [DispId(22)]
        bool AutoClean { get; [param: In] set; }

        [DispId(23)]
        bool ScanArchives { get; [param: In] set; }

        [DispId(24)]
        bool ScanExtra { get; [param: In] set; }

        [DispId(25)]
        bool ScanRootkit { get; [param: In] set; }

        /// <summary>
        /// The counter properties are settable, so callers can write these totals, not only read
        /// them.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems { get; [param: In] set; }

        [DispId(29)]
        ulong TotalThreatsDetected { get; [param: In] set; }

        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(31)]
        void FinishUpdate();

        [DispId(32)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// Both DateTime out values in this interface use the default COM marshaling as an OLE
        /// DATE, and each bool crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(33)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

        [DispId(34)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

        [DispId(38)]
        void RemoveScheduledScanEx([In][MarshalAs(UnmanagedType.BStr)] string pid);

        [DispId(41)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

        [DispId(42)]
        bool EnableShuriken { get; [param: In] set; }

        /// <summary>
        /// Takes the same arguments as Start plus a CloudController before the version string.
        /// </summary>
        [DispId(43)]
        void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        [DispId(45)]
        void PowerSuspendNotification();

        /// <summary>
        /// The flag tells the controller whether PowerSuspendNotification was called before this
        /// resume.
        /// </summary>
        [DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Extends StartV2 by passing product code and build strings next to the version.
        /// </summary>
        [DispId(47)]
        void StartV3([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(49)]
        ulong TotalPUPsDetected { get; [param: In] set; }

        [DispId(50)]
        ulong TotalPUMsDetected { get; [param: In] set; }

        [DispId(51)]
        bool CheckForUpdatesBeforeScans { get; [param: In] set; }

        [DispId(52)]
        void GameModeEntered();

        [DispId(53)]
        void GameModeExited();

        [DispId(54)]
        bool EnableShurikenAggressiveMode { get; [param: In] set; }

        [DispId(55)]
        bool DisableLinking { get; [param: In] set; }

        [DispId(56)]
        bool AllowNetworkPaths { get; [param: In] set; }

        [DispId(57)]
        bool UseMinimalWhitelisting { get; [param: In] set; }

        [DispId(58)]
        bool EnableAME { get; [param: In] set; }

        [DispId(59)]
        bool EnableDDSIG { get; [param: In] set; }

        [DispId(60)]
        bool DisableIG { get; [param: In] set; }

        /// <summary>
        /// Returns the scheduled scan ids as a string[] converted from a SAFEARRAY of BSTR.
        /// </summary>
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
    }

}
