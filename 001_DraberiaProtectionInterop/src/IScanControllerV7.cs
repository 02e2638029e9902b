/*
 * Declares the managed view of a COM scan-controller interface, so .NET code can drive a native
 * scanning engine through a runtime-callable wrapper. Callers start the engine with one of three
 * Start overloads, passing data paths and controller callbacks. They then manage scheduled scans
 * and scan exclusions, toggle scan options, and read detection counters. Every call crosses into
 * COM with no managed body. A failing HRESULT surfaces as a .NET exception, because no member sets
 * PreserveSig.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface IID the runtime asks the COM object for. The dual and dispatchable
    /// flags allow calls both through the vtable and late-bound through IDispatch, using the DispId
    /// values below. For vtable calls the declaration order fixes each method's slot, so
    /// reordering, inserting or removing members makes calls land on the wrong native method.
    /// </summary>
    [ComImport, Guid("115D004C-CC20-4945-BCC8-FE5043DD42D0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanControllerV7 : IScanControllerV6
    {
        /// <summary>
        /// Each controller argument is passed as a COM interface pointer and each string as a BSTR.
        /// The native side receives these as references to the caller's objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN arrives as object[]. Each element is a runtime wrapper
        /// around an IUnknown pointer and must be cast to a specific interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void RemoveScheduledScan([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        /// <summary>
        /// Exclusions are removed by their string id. GetScanExclusionIDs returns those ids, and
        /// GetNumScanExclusions gives their count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The return-value MarshalAs converts the native SAFEARRAY of BSTR into a managed string
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void ClearScanExclusions();
        /// <summary>
        /// The property and both accessors share one DispId. Late-bound callers tell the get from
        /// the set by invoke kind (propget or propput), not by a separate id.
        /// </summary>
        [DispId(22)]
        bool AutoClean { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }
        [DispId(23)]
        bool ScanArchives { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }
        [DispId(24)]
        bool ScanExtra { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }
        [DispId(25)]
        bool ScanRootkit { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In] set; }
        /// <summary>
        /// A ulong crosses as an unsigned 64-bit value (VT_UI8), and these counters are settable as
        /// well as readable.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }
        [DispId(29)]
        ulong TotalThreatsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: In] set; }
        /// <summary>
        /// The name gives the timeout unit as milliseconds. PrepareUpdate and FinishUpdate are
        /// paired calls around an update.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        void FinishUpdate();
        /// <summary>
        /// The bool comes from the native [out, retval] parameter. By default it is marshaled as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// Each DateTime crosses as an OLE Automation DATE. The accompanying bool is returned
        /// beside it, so callers read both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        [DispId(42)]
        bool EnableShuriken { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [param: In] set; }
        /// <summary>
        /// StartV2 has the same arguments as Start plus a CloudController interface placed before
        /// the version string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// StartV3 extends StartV2 by splitting product information into separate code, version and
        /// build BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        /// <summary>
        /// TotalPUPsDetected and TotalPUMsDetected are readable and writable 64-bit counters that
        /// sit alongside TotalThreatsDetected.
        /// </summary>
        [DispId(49)]
        ulong TotalPUPsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] [param: In] set; }
        [DispId(50)]
        ulong TotalPUMsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In] set; }
    };
}
