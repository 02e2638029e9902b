/*
 * Declares the managed view of a native COM scan-control interface; the runtime generates each
 * call, and scanning, exclusions, scheduled scans, option flags, counters and update steps all run
 * in the COM object behind it. Because the interface is dual, early-bound callers reach members by
 * their order in this declaration and late-bound callers reach them by DispId, so reordering
 * members or changing a DispId breaks one of those paths. Each method's HRESULT is turned into a
 * thrown exception, and a declared return value stands for the native trailing retval parameter.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid lets a runtime callable wrapper answer a cast to this type by
    /// querying the native object for this interface ID; FNonExtensible marks the dispatch member
    /// set as fixed.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), Guid("0DB6AD16-564C-451A-A173-0F31A62B7A4D")]
    public interface IScanControllerV2 : IScanController
    {
        /// <summary>
        /// Takes eight in-only arguments: the paths and product version go as BSTRs and each
        /// controller as an interface pointer, so the native side receives COM references to the
        /// managed objects passed in.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN arrives as an object array whose elements are COM wrappers;
        /// casting them to a concrete interface type does a QueryInterface.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetActiveScanners([Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void RemoveScheduledScan([In] int index);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveScanExclusion([MarshalAs(UnmanagedType.BStr), In] string pid);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearScanExclusions();
        /// <summary>
        /// Getter and setter share one DispId, as a dispatch property get/put pair.
        /// </summary>
        [DispId(0x16)]
        bool AutoClean
        {
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(0x17)]
        bool ScanArchives
        {
            [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(0x18)]
        bool ScanExtra
        {
            [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(0x19)]
        bool ScanRootkit
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
            set;
        }

        /// <summary>
        /// The ulong counters marshal as unsigned 64-bit values and both have setters, so callers
        /// can write them as well as read them.
        /// </summary>
        [DispId(0x1c)]
        ulong TotalScannedItems
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(0x1d)]
        ulong TotalThreatsDetected
        {
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
            set;
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The int timeout is passed to the native side unchanged; FinishUpdate, declared next, is
        /// the matching step.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrepareUpdate([In] int timeoutMs);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FinishUpdate();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// Both results come back through out parameters; DateTime marshals from an OLE Automation
        /// date, and pScanRunBefore is the flag to check before trusting pScanTime.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        /// <summary>
        /// Here the flag reports that no scan is scheduled, the opposite sense of pScanScheduled in
        /// the Ex variant below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveScheduledScanEx([MarshalAs(UnmanagedType.BStr), In] string pid);
        /// <summary>
        /// Adds pOnReboot alongside the time, and its pScanScheduled flag is positive, so callers
        /// moving from the older call must invert their check.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
    }
}
