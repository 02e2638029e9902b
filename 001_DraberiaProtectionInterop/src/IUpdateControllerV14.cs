#pragma warning disable CS1591

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// Casting a runtime-callable wrapper to this interface queries the object for the Guid below,
    /// and the cast throws InvalidCastException if the object lacks it. With no InterfaceType
    /// attribute, the layout defaults to dual: three IUnknown slots and four IDispatch slots come
    /// first, so Start is slot 7 and Stop is slot 8. Members of IUpdateControllerV13 add no slots
    /// here, so the order of the declarations below must match the unmanaged vtable exactly.
    /// Reordering or removing any member would send calls to the wrong slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("B42C0E8E-5C9D-46B7-AAED-2294C6566DC0")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IUpdateControllerV14 : IUpdateControllerV13
    {
        /// <summary>
        /// Each string argument is copied into a temporary BSTR for the duration of the call. The
        /// three controller arguments are passed as COM interface pointers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        void Start([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplDLLPath, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] LogController pLogController, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PoliciesController pPoliciesController, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] LicenseController pLicenseController, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);

        [global::System.Runtime.InteropServices.DispId(2)]
        void Stop();

        /// <summary>
        /// The four flags reach the unmanaged side as VARIANT_BOOL values, where true is -1, not 1.
        /// pStatus is written only when the call returns a success HRESULT; on failure an exception
        /// is thrown and the variable must not be read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        void Update([global::System.Runtime.InteropServices.In] bool chkInstaller, [global::System.Runtime.InteropServices.In] bool chkSdkCtlr, [global::System.Runtime.InteropServices.In] bool chkDbClsEng, [global::System.Runtime.InteropServices.In] bool autoApply, out uint pStatus);

        /// <summary>
        /// A read-only property takes one vtable slot for its getter. Repeating DispId 4 on the
        /// accessor lets late-bound callers reach it with a property-get dispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        _UpdatePhase UpdatePhase { [global::System.Runtime.InteropServices.DispId(4)] get; }

        [global::System.Runtime.InteropServices.DispId(5)]
        bool IsInstallerUpdatePending { [global::System.Runtime.InteropServices.DispId(5)] get; }

        [global::System.Runtime.InteropServices.DispId(6)]
        bool IsSdkControllerUpdatePending { [global::System.Runtime.InteropServices.DispId(6)] get; }

        /// <summary>
        /// Each out BSTR is converted to a managed string and then released by the marshaler. A
        /// null BSTR comes back as a null string, so check filePath and pNewVersion before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        void GetUpdateDetails([global::System.Runtime.InteropServices.In] _UpdatePackageType updPkgType, out bool pUpdatePending, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string filePath, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pNewVersion);

        [global::System.Runtime.InteropServices.DispId(8)]
        void InstallUpdate([global::System.Runtime.InteropServices.In] _UpdatePackageType updatePkgType);

        [global::System.Runtime.InteropServices.DispId(9)]
        void PrepareUpdate();

        [global::System.Runtime.InteropServices.DispId(10)]
        void FinishUpdate();

        [global::System.Runtime.InteropServices.DispId(11)]
        void UpdateComplete([global::System.Runtime.InteropServices.In] _UpdatePackageType updatePkgType);

        /// <summary>
        /// The getter and setter each take a slot, in declaration order: the getter is slot 18 and
        /// the setter slot 19. Both share DispId 12, and IDispatch tells them apart by property-get
        /// versus property-put. Being uint, the value cannot be negative.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        uint UpdateCheckInterval { [global::System.Runtime.InteropServices.DispId(12)] get; [global::System.Runtime.InteropServices.DispId(12)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(13)]
        uint MaxIncrementalDBUpdates { [global::System.Runtime.InteropServices.DispId(13)] get; [global::System.Runtime.InteropServices.DispId(13)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(14)]
        bool ForceFullDBUpdate { [global::System.Runtime.InteropServices.DispId(14)] get; [global::System.Runtime.InteropServices.DispId(14)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// The setter allocates a BSTR from the managed string for the call, and the getter
        /// converts the returned BSTR back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        string ProgramVersion { [global::System.Runtime.InteropServices.DispId(15)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.InteropServices.DispId(15)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [global::System.Runtime.InteropServices.DispId(16)]
        string ControllersVersion { [global::System.Runtime.InteropServices.DispId(16)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.InteropServices.DispId(16)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [global::System.Runtime.InteropServices.DispId(17)]
        string DBClsPkgVersion { [global::System.Runtime.InteropServices.DispId(17)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.InteropServices.DispId(17)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [global::System.Runtime.InteropServices.DispId(18)]
        string DBVersion { [global::System.Runtime.InteropServices.DispId(18)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// This is read as a 64-bit integer, while SetDBPublicationDate takes a string. No
        /// conversion between the two forms happens in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        long DBPublicationDate { [global::System.Runtime.InteropServices.DispId(19)] get; }

        [global::System.Runtime.InteropServices.DispId(20)]
        bool AutoUpdateDbCls { [global::System.Runtime.InteropServices.DispId(20)] get; [global::System.Runtime.InteropServices.DispId(20)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(21)]
        bool AutoUpdateSdkCtlr { [global::System.Runtime.InteropServices.DispId(21)] get; [global::System.Runtime.InteropServices.DispId(21)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(22)]
        void SetDBPublicationDate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pubDate);

        /// <summary>
        /// The result comes back through an out parameter, not a property, so callers must supply a
        /// variable and get no return value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

        [global::System.Runtime.InteropServices.DispId(24)]
        void PowerSuspendNotification();

        /// <summary>
        /// wasPowerSuspendCalled is marshaled as VARIANT_BOOL, like every bool parameter in this
        /// interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        void PowerResumeNotification([global::System.Runtime.InteropServices.In] bool wasPowerSuspendCalled);

        [global::System.Runtime.InteropServices.DispId(26)]
        bool BetaChannelUpdates { [global::System.Runtime.InteropServices.DispId(26)] get; [global::System.Runtime.InteropServices.DispId(26)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(27)]
        void ReplaceUI([global::System.Runtime.InteropServices.In] uint sessionId);

        [global::System.Runtime.InteropServices.DispId(28)]
        void SetDORPending([global::System.Runtime.InteropServices.In] bool vbDorIsPending);

        /// <summary>
        /// The managed return value maps to a trailing [out, retval] SAFEARRAY of VT_I4. It is
        /// converted to a one-dimensional int array, which may be empty.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_I4)]
        int[] GetMessageIDList();

        /// <summary>
        /// All eleven results are out parameters. String fields such as start_date and download_url
        /// arrive as BSTRs and may be null, while the counts and times are unsigned 32-bit values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        void GetMessageDetails([global::System.Runtime.InteropServices.In] int msgID, out int target_id, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string content_type, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string download_url, out int cohort_id, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string start_date, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

        [global::System.Runtime.InteropServices.DispId(31)]
        void SetMinimumSupportedComponentPackageVersion([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pMinSupportedCUVersion);

        [global::System.Runtime.InteropServices.DispId(32)]
        string LastDbUpdateTimeStamp { [global::System.Runtime.InteropServices.DispId(32)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// minAge is a signed 32-bit int, unlike the unsigned interval and count properties, so
        /// negative values pass through marshaling unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        void SetPackageAging([global::System.Runtime.InteropServices.In] _UpdatePackageType pkgType, [global::System.Runtime.InteropServices.In] int minAge);

        [global::System.Runtime.InteropServices.DispId(34)]
        void SideLoadDatabase([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDBPackageFilePath);

        /// <summary>
        /// This takes the same package type as UpdateComplete plus two signed result codes, and
        /// occupies its own slot and DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35)]
        void UpdateCompleteV2([global::System.Runtime.InteropServices.In] _UpdatePackageType updatePkgType, [global::System.Runtime.InteropServices.In] int resultCode, [global::System.Runtime.InteropServices.In] int auxCode);

        [global::System.Runtime.InteropServices.DispId(36)]
        void EnableGameMode();

        [global::System.Runtime.InteropServices.DispId(37)]
        void DisableGameMode();

        /// <summary>
        /// The BSTR return maps to an [out, retval] parameter and is freed by the marshaler once it
        /// has been copied into the managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIrisData();

        [global::System.Runtime.InteropServices.DispId(39)]
        bool UseStaging { [global::System.Runtime.InteropServices.DispId(39)] get; [global::System.Runtime.InteropServices.DispId(39)] [param: global::System.Runtime.InteropServices.In] set; }

        [global::System.Runtime.InteropServices.DispId(40)]
        string Channel { [global::System.Runtime.InteropServices.DispId(40)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.InteropServices.DispId(40)] [param: global::System.Runtime.InteropServices.In] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [global::System.Runtime.InteropServices.DispId(41)]
        void ScanStarted();

        [global::System.Runtime.InteropServices.DispId(42)]
        void ScanEnded();

        /// <summary>
        /// DownloadIrisFile, RemoveIrisFile and DoesIrisFileExist each take one URL string, passed
        /// as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        void DownloadIrisFile([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIrisURL);

        [global::System.Runtime.InteropServices.DispId(44)]
        void RemoveIrisFile([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIrisURL);

        /// <summary>
        /// The bool result is marshaled from a VARIANT_BOOL [out, retval], so any nonzero value
        /// reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        bool DoesIrisFileExist([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIrisURL);

        /// <summary>
        /// This is the last declared member: its getter is slot 63 and its setter slot 64. Any
        /// member added to this interface must go after it so that earlier slots keep their
        /// positions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        bool BetaDbUpdates { [global::System.Runtime.InteropServices.DispId(46)] get; [global::System.Runtime.InteropServices.DispId(46)] [param: global::System.Runtime.InteropServices.In] set; }
    }
}
