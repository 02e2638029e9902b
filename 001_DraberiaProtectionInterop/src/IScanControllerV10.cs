/*
 * Declares a managed view of a COM dual interface whose implementation lives in an unmanaged scan
 * engine; the runtime turns each call into a vtable call, or an IDispatch call by DispId for late
 * binding. Because no PreserveSig is set, a failing HRESULT from any member surfaces as a
 * COMException, and the out parameters and return values are converted from their COM forms. The
 * members cover starting and stopping the engine with callback controllers, managing scheduled
 * scans and exclusions, boolean scan options, detection counters, and notifications about update,
 * power and game-mode transitions.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used in QueryInterface, so it must match the server's
    /// registered interface exactly. With ComImport, the order in which members are declared sets
    /// their vtable slots, so reordering, inserting or removing members silently misroutes
    /// early-bound calls even though the DispIds stay correct.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)), Guid("E230930A-6CC2-4B9D-8CE1-03F86A8EDA05")]
    public interface IScanControllerV10 : IScanControllerV9
    {
        /// <summary>
        /// Strings go across as BSTRs and each controller as an interface pointer the engine can
        /// call back into. Start, StartV2 and StartV3 differ only in parameters: V2 adds a
        /// CloudController, and V3 also adds product code and build strings next to the version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The out SAFEARRAY of VT_UNKNOWN arrives as an object array of runtime-callable wrappers,
        /// and each element must be cast to the wanted interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        /// <summary>
        /// Scheduled scans are removed here by integer position, whereas RemoveScheduledScanEx
        /// removes one by a string ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void RemoveScheduledScan([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        /// <summary>
        /// Exclusions are addressed by the same string IDs that GetScanExclusionIDs returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void RemoveScanExclusion([In, MarshalAs(UnmanagedType.BStr)] string pid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        /// <summary>
        /// The return attribute marshals a SAFEARRAY of BSTR into a string array that the caller
        /// owns once the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        string[] GetScanExclusionIDs();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void ClearScanExclusions();
        /// <summary>
        /// Getter and setter share one DispId, as IDispatch tells property get from put by invoke
        /// flags, and the bool is marshalled as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x16)]
        bool AutoClean { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] set; }
        [DispId(0x17)]
        bool ScanArchives { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] set; }
        [DispId(0x18)]
        bool ScanExtra { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] set; }
        [DispId(0x19)]
        bool ScanRootkit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] set; }
        /// <summary>
        /// These ulong totals expose setters as well as getters, so managed code can overwrite the
        /// engine's counters, not only read them.
        /// </summary>
        [DispId(0x1c)]
        ulong TotalScannedItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] set; }
        [DispId(0x1d)]
        ulong TotalThreatsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] set; }
        /// <summary>
        /// The timeout is passed by value as a signed 32-bit integer; FinishUpdate is the matching
        /// call at DispId 0x1f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void PrepareUpdate([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void FinishUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        bool IsRebootNeededForInit();
        /// <summary>
        /// The DateTime out parameter is marshalled from an OLE Automation DATE, and the bool is a
        /// second, independent output to read along with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void RemoveScheduledScanEx([In, MarshalAs(UnmanagedType.BStr)] string pid);
        /// <summary>
        /// Unlike GetNextScheduledScanTime, this reports a positively named pScanScheduled flag
        /// instead of pNoScanScheduled, so its sense is inverted, and it adds pOnReboot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        [DispId(0x2a)]
        bool EnableShuriken { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void PowerSuspendNotification();
        /// <summary>
        /// The argument lets the engine know whether PowerSuspendNotification was delivered before
        /// this resume.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void StartV3([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CleanController pCleanController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(0x31)]
        ulong TotalPUPsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] set; }
        [DispId(0x32)]
        ulong TotalPUMsDetected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x32)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x32)] set; }
        [DispId(0x33)]
        bool CheckForUpdatesBeforeScans { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] set; }
        /// <summary>
        /// GameModeEntered and GameModeExited are separate, argument-free calls that form a pair of
        /// notifications.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void GameModeEntered();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void GameModeExited();
        [DispId(0x36)]
        bool EnableShurikenAggressiveMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] set; }
        [DispId(0x37)]
        bool DisableLinking { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] set; }
        /// <summary>
        /// The options from here to the end follow the same pattern of a VARIANT_BOOL property
        /// sharing one DispId for get and set.
        /// </summary>
        [DispId(0x38)]
        bool AllowNetworkPaths { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] set; }
        [DispId(0x39)]
        bool UseMinimalWhitelisting { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] set; }
    }
}
