/*
 * Declares the managed view of a dual COM interface through which .NET code drives a native scan
 * controller. The runtime generates every body and dispatches each call either through the vtable
 * or through IDispatch with the listed DISPIDs, converting strings to BSTRs, arrays to SAFEARRAYs,
 * bool to VARIANT_BOOL and DateTime to OLE DATE. The members declared here fall into groups: three
 * start entry points that pass folder paths and controller objects, stop, power and game-mode
 * notifications, scheduled-scan and exclusion bookkeeping, boolean scanning switches, and 64-bit
 * running totals. Because PreserveSig is not set anywhere, a failing HRESULT from the native side
 * is thrown as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport with this Guid means the type is defined in COM, not in .NET; the Guid is the IID
    /// the runtime asks for in QueryInterface when an object is cast to this interface, so it must
    /// match the native definition exactly or the cast fails.
    /// </summary>
    [ComImport, Guid("571FB9A8-E53B-4740-B125-082207566E5F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanControllerV15 : IScanControllerV14
    {
        /// <summary>
        /// The eight arguments are marshaled caller-to-callee only: the two paths and the version
        /// as BSTRs, the five controllers as interface pointers in this fixed order.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Stop();
        /// <summary>
        /// The out SAFEARRAY holds IUnknown pointers, which arrive as runtime-callable wrappers in
        /// an object array; each element must be cast to the wanted interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        /// <summary>
        /// Addresses a scheduled scan by position, whereas RemoveScheduledScanEx addresses one by
        /// string id; the position travels as a signed 32-bit value with no range check on the
        /// managed side.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScan([In] int index);
        /// <summary>
        /// The count comes back through an out parameter rather than a return value, so the caller
        /// must supply a variable to receive it.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        /// <summary>
        /// Takes a string id of the same BSTR type that GetScanExclusionIDs returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The array return maps to the trailing [out, retval] SAFEARRAY of BSTRs in the native
        /// signature; the runtime turns it into a managed string array.
        /// </summary>
        [DispId(0x11)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string[] GetScanExclusionIDs();
        [DispId(0x13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearScanExclusions();
        /// <summary>
        /// Getter and setter share one DISPID, as IDispatch tells property get from put by invoke
        /// flags; bool defaults to VARIANT_BOOL in COM interop, where true is -1 rather than 1.
        /// </summary>
        [DispId(0x16)]
        bool AutoClean { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x16)] [param: In] set; }
        [DispId(0x17)]
        bool ScanArchives { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x17)] [param: In] set; }
        [DispId(0x18)]
        bool ScanExtra { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x18)] [param: In] set; }
        [DispId(0x19)]
        bool ScanRootkit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x19)] [param: In] set; }
        /// <summary>
        /// Totals are unsigned 64-bit and have setters, so managed code can overwrite the native
        /// counts as well as read them.
        /// </summary>
        [DispId(0x1c)]
        ulong TotalScannedItems { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1c)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1c)] [param: In] set; }
        [DispId(0x1d)]
        ulong TotalThreatsDetected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1d)] [param: In] set; }
        /// <summary>
        /// DispId(30) equals 0x1E and fills the hex run between 0x1D and 0x1F; the timeout travels
        /// as a signed 32-bit value that is not checked on this side.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrepareUpdate([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x1f)]
        void FinishUpdate();
        /// <summary>
        /// The bool result maps to an [out, retval] VARIANT_BOOL parameter in the native signature.
        /// </summary>
        [DispId(0x20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// The DateTime is converted from an OLE DATE, which carries no time zone, so the result
        /// has DateTimeKind.Unspecified; the second out flag comes back with it in the same call.
        /// </summary>
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        /// <summary>
        /// The flag here is named in the negative sense, unlike pScanScheduled in the Ex form, so
        /// code moving between the two must not reuse the same test.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x22)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [DispId(0x26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        /// <summary>
        /// Returns three values at once: the time and two separate flags, one of them for scans
        /// tied to reboot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x29)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        /// <summary>
        /// Runtime stubs back both accessors under DISPID 0x2A.
        /// </summary>
        [DispId(0x2a)]
        bool EnableShuriken { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x2a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x2a)] [param: In] set; }
        /// <summary>
        /// Matches Start except that pCloudController is inserted between pLicenseController and
        /// pProductVersion, making nine arguments; positions matter because COM passes them by
        /// slot, not by name.
        /// </summary>
        [DispId(0x2b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        /// <summary>
        /// Takes no arguments and returns nothing but an HRESULT, which the runtime turns into an
        /// exception on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x2d)]
        void PowerSuspendNotification();
        /// <summary>
        /// The flag is marshaled as VARIANT_BOOL and tells the callee whether the suspend call was
        /// made.
        /// </summary>
        [DispId(0x2e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// Extends StartV2 by replacing the single version string with three BSTRs, product code,
        /// version and build, in that order, for eleven arguments in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x2f)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        /// <summary>
        /// A second pair of unsigned 64-bit totals beside TotalScannedItems and
        /// TotalThreatsDetected; DISPID 50 of the next one equals 0x32.
        /// </summary>
        [DispId(0x31)]
        ulong TotalPUPsDetected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x31)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x31)] [param: In] set; }
        [DispId(50)]
        ulong TotalPUMsDetected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(50)] [param: In] set; }
        [DispId(0x33)]
        bool CheckForUpdatesBeforeScans { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x33)] [param: In] set; }
        /// <summary>
        /// GameModeEntered and GameModeExited are separate parameterless calls with no state held
        /// on the managed side.
        /// </summary>
        [DispId(0x34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeEntered();
        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeExited();
        [DispId(0x36)]
        bool EnableShurikenAggressiveMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x36)] [param: In] set; }
        /// <summary>
        /// Attribute order inside the accessor lists differs from its neighbours, which has no
        /// effect on binding; the DISPID stays 0x37.
        /// </summary>
        [DispId(0x37)]
        bool DisableLinking { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x38)]
        bool AllowNetworkPaths { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x38)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x38)] [param: In] set; }
        [DispId(0x39)]
        bool UseMinimalWhitelisting { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x39)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x39)] [param: In] set; }
        [DispId(0x3a)]
        bool EnableAME { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3a)] [param: In] set; }
        [DispId(0x3b)]
        bool EnableDDSIG { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3b)] [param: In] set; }
        /// <summary>
        /// DispId(60) equals 0x3C, continuing after 0x3B.
        /// </summary>
        [DispId(60)]
        bool DisableIG { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)] [param: In] set; }
        /// <summary>
        /// Returns scheduled-scan ids as a BSTR SAFEARRAY; those strings have the same type that
        /// RemoveScheduledScanEx takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x40)]
        string[] GetScheduledScanIDsV4();
        /// <summary>
        /// Like the other switches, the value crosses as VARIANT_BOOL under a DISPID shared by both
        /// accessors.
        /// </summary>
        [DispId(0x41)]
        bool EnableLASCache { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x41)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x41)] [param: In] set; }
        [DispId(0x42)]
        bool EnableDDSIGMalformedDetections { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x42)] [param: In] set; }
        [DispId(0x43)]
        bool EnableDDSIGAggressiveMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x43)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x43)] [param: In] set; }
        [DispId(0x44)]
        bool EnableDDSGoodwareClassifications { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x44)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x44)] [param: In] set; }
        /// <summary>
        /// Last declared member, so it occupies the final vtable slot of this interface; new
        /// members must be appended after it to keep earlier slots in place.
        /// </summary>
        [DispId(0x45)]
        bool EnableIGFiltersOverride { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x45)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x45)] [param: In] set; }
    }
}
