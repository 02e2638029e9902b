/*
 * Declares the managed view of an update controller implemented as a COM object, so .NET code can
 * drive it through COM interop. Each member has `InternalCall`, so the runtime forwards every call
 * to the underlying COM object and marshals the arguments. Strings cross as BSTRs, and output
 * values come back through `out` parameters. The interface is dual, so callers can bind either by
 * dispatch id or by vtable slot. Both kinds of binding depend on the ids and on the order of
 * declarations staying as they are.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the interface id the COM object answers to when queried. Each member
    /// carries a dispatch id, and together they run without gaps from 1 to 0x30 (48), partly
    /// written in hex and partly in decimal. For vtable calls, slots are assigned in declaration
    /// order, so inserting, removing or reordering members changes which native method each call
    /// reaches.
    /// </summary>
    [Guid("C292FC1E-6930-404E-B7C6-2CBDA9CCF54B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [ComImport]
    public interface IUpdateControllerV15 : IUpdateControllerV14
    {
        /// <summary>
        /// Hands the COM object two paths as BSTRs, three controller objects passed as COM
        /// interface pointers, and product code, version and build strings.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);
        [DispId(4)]
        _UpdatePhase UpdatePhase { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        bool IsInstallerUpdatePending { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        bool IsSdkControllerUpdatePending { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void InstallUpdate([In] _UpdatePackageType updatePkgType);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        /// <summary>
        /// Signals that an update of the given package type is complete, without a result code.
        /// `UpdateCompleteV2` at dispatch id 0x23 adds a result code and an auxiliary code.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateComplete([In] _UpdatePackageType updatePkgType);
        [DispId(12)]
        uint UpdateCheckInterval { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(13)]
        uint MaxIncrementalDBUpdates { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(14)]
        bool ForceFullDBUpdate { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(15)]
        string ProgramVersion { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x10)]
        string ControllersVersion { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x11)]
        string DBClsPkgVersion { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x12)]
        string DBVersion { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x13)]
        long DBPublicationDate { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(20)]
        bool AutoUpdateDbCls { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x15)]
        bool AutoUpdateSdkCtlr { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDBPublicationDate([In, MarshalAs(UnmanagedType.BStr)] string pubDate);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerSuspendNotification();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        [DispId(0x1a)]
        bool BetaChannelUpdates { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceUI([In] uint sessionId);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDORPending([In] bool vbDorIsPending);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetMessageIDList();
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetMinimumSupportedComponentPackageVersion([In, MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        [DispId(0x20)]
        string LastDbUpdateTimeStamp { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        void SideLoadDatabase([In, MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableGameMode();
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        void DisableGameMode();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIrisData();
        [DispId(0x27)]
        bool UseStaging { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(40)]
        string Channel { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
        void ScanStarted();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        void ScanEnded();
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadIrisFile([In, MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveIrisFile([MarshalAs(UnmanagedType.BStr), In] string pIrisURL);
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        bool DoesIrisFileExist([MarshalAs(UnmanagedType.BStr), In] string pIrisURL);
        [DispId(0x2e)]
        bool BetaDbUpdates { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x2f)]
        bool LegacyDBMode { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void CheckForUpdatesV2([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool bypassMetering, out uint pStatus);
    }
}
