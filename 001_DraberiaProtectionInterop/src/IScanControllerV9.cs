/*
 * Declares a COM dual interface that managed code uses to drive an unmanaged scan controller
 * component found by its interface GUID. Each member maps to a slot in the interface's vtable by
 * its position in the declaration, and its DispId identifies it to late-bound IDispatch callers.
 * Reordering, inserting or removing members therefore shifts early-bound calls onto the wrong
 * native methods. In .NET interop the members of IScanControllerV8 do not fill slots of this
 * interface, so every slot exposed here has to be declared here. Since PreserveSig is not set, a
 * failing HRESULT from any member is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    [ComImport]
    [Guid("68E3012A-E3EC-4D66-9132-4E412F487165")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanControllerV9 : IScanControllerV8
    {
        /// <summary>
        /// The strings are passed as BSTRs and each controller as a COM interface pointer. StartV2
        /// adds a CloudController to this argument list, and StartV3 also adds product code and
        /// build strings.
        /// </summary>
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        [DispId(2)]
        void Stop();

        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN arrives as an object array whose elements are plain COM
        /// objects, so callers must cast each one to the interface they need.
        /// </summary>
        [DispId(5)]
        void GetActiveScanners(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// Removes a scheduled scan by integer position. RemoveScheduledScanEx removes one by
        /// string id instead.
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
        /// The BSTR SAFEARRAY is the native retval and is marshalled straight into a managed string
        /// array.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();

        [DispId(19)]
        void ClearScanExclusions();

        /// <summary>
        /// COM interop marshals interface bools as VARIANT_BOOL by default, where true is -1 on the
        /// native side.
        /// </summary>
        [DispId(22)]
        bool AutoClean
        {
            // The getter and setter share one DispId, and IDispatch tells them apart by the
            // property-get or property-put invoke flag.
            [DispId(22)] get;

            [DispId(22)]
            [param: In]
            set;
        }

        [DispId(23)]
        bool ScanArchives
        {
            [DispId(23)] get;

            [DispId(23)]
            [param: In]
            set;
        }

        [DispId(24)]
        bool ScanExtra
        {
            [DispId(24)] get;

            [DispId(24)]
            [param: In]
            set;
        }

        [DispId(25)]
        bool ScanRootkit
        {
            [DispId(25)] get;

            [DispId(25)]
            [param: In]
            set;
        }

        /// <summary>
        /// The counters are 64-bit unsigned and writable as well as readable, so callers can reset
        /// or seed them.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems
        {
            [DispId(28)] get;

            [DispId(28)]
            [param: In]
            set;
        }

        [DispId(29)]
        ulong TotalThreatsDetected
        {
            [DispId(29)] get;

            [DispId(29)]
            [param: In]
            set;
        }

        /// <summary>
        /// The timeout goes to the native side by value as a 32-bit int, with no conversion in
        /// managed code.
        /// </summary>
        [DispId(30)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(31)]
        void FinishUpdate();

        [DispId(32)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// The DateTime is converted from a native OLE Automation DATE under default marshalling.
        /// </summary>
        [DispId(33)]
        void GetLastScanTime(
            out DateTime pScanTime,
            out bool pScanRunBefore);

        /// <summary>
        /// This reports pNoScanScheduled, while GetNextScheduledScanTimeEx reports the opposite
        /// sense as pScanScheduled. A caller moving between the two must invert its test.
        /// </summary>
        [DispId(34)]
        void GetNextScheduledScanTime(
            out DateTime pNextScheduleTime,
            out bool pNoScanScheduled);

        [DispId(38)]
        void RemoveScheduledScanEx([In][MarshalAs(UnmanagedType.BStr)] string pid);

        /// <summary>
        /// Adds pOnReboot to the pair of values that GetNextScheduledScanTime returns.
        /// </summary>
        [DispId(41)]
        void GetNextScheduledScanTimeEx(
            out DateTime pNextScheduleTime,
            out bool pOnReboot,
            out bool pScanScheduled);

        /// <summary>
        /// Follows the same VARIANT_BOOL property pattern as AutoClean.
        /// </summary>
        [DispId(42)]
        bool EnableShuriken
        {
            [DispId(42)] get;

            [DispId(42)]
            [param: In]
            set;
        }

        [DispId(43)]
        void StartV2(
            [In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath,
            [In][MarshalAs(UnmanagedType.BStr)] string pDataPath,
            [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController,
            [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController,
            [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController,
            [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
            [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController,
            [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
            [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);

        [DispId(45)]
        void PowerSuspendNotification();

        /// <summary>
        /// The flag tells the callee whether PowerSuspendNotification was delivered before this
        /// resume.
        /// </summary>
        [DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        [DispId(47)]
        void StartV3(
            [In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath,
            [In][MarshalAs(UnmanagedType.BStr)] string pDataPath,
            [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController,
            [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController,
            [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController,
            [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
            [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController,
            [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
            [In][MarshalAs(UnmanagedType.BStr)] string pProductCode,
            [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion,
            [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// A 64-bit counter kept alongside TotalThreatsDetected and TotalPUMsDetected.
        /// </summary>
        [DispId(49)]
        ulong TotalPUPsDetected
        {
            [DispId(49)] get;

            [DispId(49)]
            [param: In]
            set;
        }

        [DispId(50)]
        ulong TotalPUMsDetected
        {
            [DispId(50)] get;

            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(51)]
        bool CheckForUpdatesBeforeScans
        {
            [DispId(51)] get;

            [DispId(51)]
            [param: In]
            set;
        }

        /// <summary>
        /// GameModeEntered and GameModeExited take no arguments, so the native side learns only
        /// that the event happened.
        /// </summary>
        [DispId(52)]
        void GameModeEntered();

        [DispId(53)]
        void GameModeExited();
    }
}
