/*
 * Declares the managed view of a COM scan-controller interface, so .NET code can call a native
 * object through a runtime-callable wrapper. Start, StartV2 and StartV3 pass the native side BSTR
 * paths, controller callback objects and product strings. Further calls manage scheduled scans and
 * scan exclusions, boolean properties carry scan options, and ulong properties hold detection
 * totals. The rest are notifications and update hooks. No member uses PreserveSig, so every
 * failing HRESULT surfaces as a managed exception rather than a return code.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID the runtime uses in QueryInterface, so it must match the native
    /// definition exactly. FDual makes members reachable both through the vtable and through
    /// IDispatch by DispId. Vtable slots follow declaration order, so members must not be
    /// reordered, inserted or removed above existing ones.
    /// </summary>
    [ComImport, Guid("F641DDA1-271F-47C7-90C2-4327665959DF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IScanControllerV11 : IScanControllerV10
    {
        /// <summary>
        /// In parameters are marshaled only toward the native object. The five controller arguments
        /// travel as interface pointers, so each must be marshalable as a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN arrives as object[], each element a wrapper around one
        /// IUnknown pointer; callers must cast to reach a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        /// <summary>
        /// Selects a scheduled scan by int position, while RemoveScheduledScanEx selects one by a
        /// BSTR identifier; GetNumScheduledScans reports the count through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void RemoveScheduledScan([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The native retval SAFEARRAY of BSTR becomes the managed return value as string[], and
        /// the HRESULT is hidden by the default signature transformation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        string[] GetScanExclusionIDs();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void ClearScanExclusions();
        /// <summary>
        /// Every property here declares set before get, and the accessors are emitted in that
        /// order, which fixes their vtable slots; swapping them would misroute calls. Under COM
        /// defaults, bool marshals as VARIANT_BOOL.
        /// </summary>
        [DispId(0x16)]
        bool AutoClean { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        [DispId(0x17)]
        bool ScanArchives { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }
        [DispId(0x18)]
        bool ScanExtra { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        bool ScanRootkit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        /// <summary>
        /// The totals are unsigned 64-bit and writable as well as readable, so managed code can
        /// overwrite the native counters.
        /// </summary>
        [DispId(0x1c)]
        ulong TotalScannedItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; }
        [DispId(0x1d)]
        ulong TotalThreatsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }
        /// <summary>
        /// The timeout is a signed 32-bit int, so the largest value is 2,147,483,647 ms, roughly
        /// 24.8 days.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void FinishUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// Both results come back from one call; the DateTime is marshaled from an OLE Automation
        /// DATE and the flag from a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        /// <summary>
        /// Like GetNextScheduledScanTime, but it returns three out values, two of them flags, from
        /// a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        [DispId(0x2a)]
        bool EnableShuriken { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; }
        /// <summary>
        /// Takes Start's arguments plus a CloudController placed before the version string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// pProductCode, pProductVersion and pProductBuild are all BSTRs, so swapping two of them
        /// still compiles but sends the wrong values across.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(0x31)]
        ulong TotalPUPsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; }
        [DispId(50)]
        ulong TotalPUMsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; }
        [DispId(0x33)]
        bool CheckForUpdatesBeforeScans { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        /// <summary>
        /// GameModeEntered and GameModeExited take no arguments, so the native side learns only
        /// that the call happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void GameModeEntered();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void GameModeExited();
        [DispId(0x36)]
        bool EnableShurikenAggressiveMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }
        [DispId(0x37)]
        bool DisableLinking { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)]
        bool AllowNetworkPaths { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        [DispId(0x39)]
        bool UseMinimalWhitelisting { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; }
        [DispId(0x3a)]
        bool EnableAME { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; }
        [DispId(0x3b)]
        bool EnableDDSIG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; }
        [DispId(60)]
        bool DisableIG { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        /// <summary>
        /// Declared last, this member holds the final vtable slot, so members appended after it
        /// leave existing slots unchanged.
        /// </summary>
        [DispId(0x40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
    }
}
