/*
 * Declares the COM dual interface for a native scan component. Start hands it its folders, a
 * product version string and five other controller interfaces as COM pointers, and Stop takes no
 * arguments. The remaining methods list active scanners, manage scheduled scans and scan
 * exclusions, bracket updates and report scan times.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DispIds here have gaps, so late-bound callers must use these exact values, and declaration
    /// order still fixes the vtable slots.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)), Guid("F77B440A-6CBC-4AFD-AA22-444552960E50")]
    [ComImport]
    public interface IScanController
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();
        /// <summary>
        /// The SAFEARRAY of IUnknown pointers arrives as object[]; each element is a
        /// runtime-callable wrapper that the caller casts to the interface it needs.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveScheduledScan([In] int index);
        /// <summary>
        /// The count comes back through an out parameter rather than a return value. Scheduled
        /// scans are removed by int index, while exclusions are removed by the string ids that
        /// GetScanExclusionIDs lists.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The SAFEARRAY of BSTRs converts to a managed string[].
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearScanExclusions();
        /// <summary>
        /// This PrepareUpdate takes a timeout, unlike the parameterless one on
        /// IPoliciesControllerV9.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate([In] int timeoutMs);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// DateTime out parameters marshal as OLE Automation DATE values, each paired with a bool
        /// reported in the same call.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
    }
}
