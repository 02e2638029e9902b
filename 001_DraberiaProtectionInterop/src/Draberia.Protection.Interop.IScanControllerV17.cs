/*
 * Declares the managed view of a native COM scan-controller interface, so .NET code can call a
 * native engine through a runtime-callable wrapper. Every member is marked InternalCall with
 * runtime code type, so the runtime supplies each body rather than C#. It converts strings to
 * BSTRs, arrays to and from SAFEARRAYs, dates to OLE DATE values and bools to VARIANT_BOOL, and
 * turns a failing HRESULT into an exception. The members cover three start variants, a stop call,
 * paired getters and setters for options and counters, scheduled-scan and exclusion management,
 * and update, power and game-mode notifications.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// With ComImport, a cast to this interface issues a QueryInterface for exactly this IID, so
    /// changing the Guid makes that cast throw InvalidCastException. No InterfaceType attribute is
    /// given, so the runtime treats the interface as dual and places its first slot after the
    /// IDispatch methods. Although it derives from IScanControllerV16, the runtime builds this
    /// vtable only from the members declared here, in source order. Inserting, removing or
    /// reordering a member shifts every later slot onto the wrong native function.
    /// </summary>
    [ComImport]
    [Guid("8FEFED84-854E-4029-A986-1D7774D4CF7D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IScanControllerV17 : IScanControllerV16
    {
        /// <summary>
        /// Each string is copied into a fresh BSTR that the marshaller frees after the call, and a
        /// null string arrives as a null BSTR. Each controller argument is passed as an interface
        /// pointer, so the object supplied must be reachable through COM. The void return hides the
        /// native HRESULT, so a failure code becomes an exception here.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Start([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Stop();

        /// <summary>
        /// The native SAFEARRAY of IUnknown pointers becomes an object array of runtime-callable
        /// wrappers. Using an element as a specific interface needs a cast, which performs a
        /// QueryInterface. The length follows whatever the native side returns, including zero.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// The index is a plain signed int with no managed range check. An index the native side
        /// rejects surfaces only as the exception raised from its HRESULT. RemoveScheduledScanEx
        /// removes by string instead.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScan([In] int index);

        /// <summary>
        /// The count arrives through an out pointer because the native method's own return slot
        /// carries the HRESULT.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScheduledScans(out int pNumScheduledScans);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScanExclusion([MarshalAs(UnmanagedType.BStr)] [In] string pid);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNumScanExclusions(out int pNumScanExclusions);

        /// <summary>
        /// Returning the array means the native signature ends with an [out, retval] SAFEARRAY of
        /// BSTRs. Each element becomes a managed string.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearScanExclusions();

        /// <summary>
        /// Each property occupies two vtable slots, getter then setter, sharing one DispId as a
        /// propget and propput pair. The bool crosses as a VARIANT_BOOL, where true is -1, not as a
        /// four-byte Win32 BOOL.
        /// </summary>
        [DispId(22)]
        bool AutoClean { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(23)]
        bool ScanArchives { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(24)]
        bool ScanExtra { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(25)]
        bool ScanRootkit { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// This unsigned 64-bit counter has a setter as well as a getter, so managed code can write
        /// it, with no managed check on the value.
        /// </summary>
        [DispId(28)]
        ulong TotalScannedItems { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(29)]
        ulong TotalThreatsDetected { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// The timeout is a signed 32-bit value passed through unchanged, so negative numbers are
        /// not rejected on the managed side.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FinishUpdate();

        /// <summary>
        /// The bool return stands for a trailing [out, retval] VARIANT_BOOL. A failing HRESULT
        /// throws instead of yielding false.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// Both values come back from one native call. The DateTime is converted from an OLE
        /// Automation DATE, a floating-point day count, so it has Kind Unspecified and carries no
        /// time-zone information.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveScheduledScanEx([MarshalAs(UnmanagedType.BStr)] [In] string pid);

        /// <summary>
        /// Compared with GetNextScheduledScanTime, this adds a second bool between the date and the
        /// last flag. Outs bind by position, so swapping the two bool arguments compiles unnoticed.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

        [DispId(42)]
        bool EnableShuriken { [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Takes Start's arguments plus a CloudController pointer before the version string.
        /// Several parameters share a type, so misplaced arguments still compile.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV2([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface)] [In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerSuspendNotification();

        /// <summary>
        /// The argument crosses as a VARIANT_BOOL. Nothing here ties it to an earlier
        /// PowerSuspendNotification call, so the caller supplies it.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Extends StartV2 with product code and build strings around the version. The last three
        /// parameters are all BSTRs, so their order can be swapped without a compile error.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV3([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface)] [In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductCode, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion, [MarshalAs(UnmanagedType.BStr)] [In] string pProductBuild);

        [DispId(49)]
        ulong TotalPUPsDetected { [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(50)]
        ulong TotalPUMsDetected { [DispId(50)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(50)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(51)]
        bool CheckForUpdatesBeforeScans { [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Takes no arguments, like GameModeExited, so the native side learns only that the call
        /// happened.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeEntered();

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GameModeExited();

        [DispId(54)]
        bool EnableShurikenAggressiveMode { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(55)]
        bool DisableLinking { [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(56)]
        bool AllowNetworkPaths { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// IDispatch callers find each member by its DispId rather than its slot. These numbers
        /// must therefore match the native type library even where they skip values.
        /// </summary>
        [DispId(57)]
        bool UseMinimalWhitelisting { [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(58)]
        bool EnableAME { [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(59)]
        bool EnableDDSIG { [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(60)]
        bool DisableIG { [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Returns string identifiers of the same type RemoveScheduledScanEx accepts.
        /// GetNumScheduledScans is a separate call, so its count and this array come from different
        /// round trips.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();

        [DispId(65)]
        bool EnableLASCache { [DispId(65)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(65)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(66)]
        bool EnableDDSIGMalformedDetections { [DispId(66)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(66)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(67)]
        bool EnableDDSIGAggressiveMode { [DispId(67)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(67)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(68)]
        bool EnableDDSGoodwareClassifications { [DispId(68)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(68)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(69)]
        bool EnableIGFiltersOverride { [DispId(69)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(69)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection { [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// This member holds the highest DispId and the last vtable slot. Members added after it
        /// leave earlier slots in place, while any insertion above shifts this one.
        /// </summary>
        [DispId(71)]
        bool EnableAMETestingMode { [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(71)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
    }
}
