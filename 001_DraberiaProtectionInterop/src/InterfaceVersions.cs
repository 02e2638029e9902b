/*
 * Declares in-between COM dual interface versions so that higher-numbered versions have a base to
 * inherit from. In .NET COM interop, an interface's vtable is built only from the members that
 * interface itself declares. For that reason the update controller versions repeat every inherited
 * member in the same order and then append their new ones. The slot each method occupies is its
 * position in that list. The other interfaces are empty or nearly so and only link one version to
 * the one before it.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;

    // Interface versions that later versions name as their base. The update controller's are
    // written from the members UpdateControllerClass implements for them; the others add no
    // member of their own that any file uses, so they only carry the chain.

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateControllerV2 : IUpdateController
    {
        /// <summary>
        /// Start opens the slot list and mirrors the base interface. Strings travel as BSTRs, and
        /// each controller argument travels as a COM interface pointer to the caller's object.
        /// Moving or inserting a member anywhere above the end shifts every later slot, and
        /// existing native callers would then invoke the wrong method.
        /// </summary>
        void Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        void Stop();
        /// <summary>
        /// On COM interface methods, bool parameters marshal by default as VARIANT_BOOL. The status
        /// comes back through an out uint rather than a return value.
        /// </summary>
        void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
        _UpdatePhase UpdatePhase { get; }
        bool IsInstallerUpdatePending { get; }
        bool IsSdkControllerUpdatePending { get; }
        /// <summary>
        /// One call answers three things for the given package type: whether an update is pending,
        /// its file path and its new version. The marshaller converts each out BSTR into a managed
        /// string.
        /// </summary>
        void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        void InstallUpdate([In()] _UpdatePackageType updatePkgType);
        void PrepareUpdate();
        void FinishUpdate();
        void UpdateComplete([In()] _UpdatePackageType updatePkgType);
        /// <summary>
        /// The [param: In()] applies to the setter's implicit value parameter. Each accessor takes
        /// its own vtable slot, so a read-write property uses two slots.
        /// </summary>
        uint UpdateCheckInterval { get; [param: In()] set; }
        uint MaxIncrementalDBUpdates { get; [param: In()] set; }
        bool ForceFullDBUpdate { get; [param: In()] set; }
        /// <summary>
        /// The string properties marshal as BSTR in both directions: through the getter's return
        /// and through the setter's value.
        /// </summary>
        string ProgramVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string ControllersVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBClsPkgVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This property is read-only, so it has a getter slot and no setter slot.
        /// </summary>
        string DBVersion { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The publication date is read here as a long but written through SetDBPublicationDate as
        /// a string, so no single property round-trips it.
        /// </summary>
        long DBPublicationDate { get; }
        bool AutoUpdateDbCls { get; [param: In()] set; }
        bool AutoUpdateSdkCtlr { get; [param: In()] set; }
        /// <summary>
        /// This is the last V2 member; V3 copies the list down to this point.
        /// </summary>
        void SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
    }

    /// <summary>
    /// V3 restates V2's members verbatim and adds HasCheckedForDbUpdate after them, so its vtable
    /// extends V2's by one slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateControllerV3 : IUpdateControllerV2
    {
        /// <summary>
        /// Each repeated member must match its earlier declaration exactly, in both parameters and
        /// marshalling. Otherwise the slot would take a different shape from what native callers
        /// expect.
        /// </summary>
        void Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        void Stop();
        void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
        _UpdatePhase UpdatePhase { get; }
        bool IsInstallerUpdatePending { get; }
        bool IsSdkControllerUpdatePending { get; }
        void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        void InstallUpdate([In()] _UpdatePackageType updatePkgType);
        void PrepareUpdate();
        void FinishUpdate();
        void UpdateComplete([In()] _UpdatePackageType updatePkgType);
        uint UpdateCheckInterval { get; [param: In()] set; }
        uint MaxIncrementalDBUpdates { get; [param: In()] set; }
        bool ForceFullDBUpdate { get; [param: In()] set; }
        string ProgramVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string ControllersVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBClsPkgVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBVersion { [return: MarshalAs(UnmanagedType.BStr)] get; }
        long DBPublicationDate { get; }
        bool AutoUpdateDbCls { get; [param: In()] set; }
        bool AutoUpdateSdkCtlr { get; [param: In()] set; }
        void SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        /// <summary>
        /// This is the only member V3 adds. It reports through an out bool, so the flag travels as
        /// a pointer argument next to the usual HRESULT.
        /// </summary>
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
    }

    /// <summary>
    /// V11 builds on V10. Its list starts with V3's members in the same order before adding its
    /// own, so the leading slots line up with every earlier version shown.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateControllerV11 : IUpdateControllerV10
    {
        void Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        void Stop();
        void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
        _UpdatePhase UpdatePhase { get; }
        bool IsInstallerUpdatePending { get; }
        bool IsSdkControllerUpdatePending { get; }
        void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        void InstallUpdate([In()] _UpdatePackageType updatePkgType);
        void PrepareUpdate();
        void FinishUpdate();
        void UpdateComplete([In()] _UpdatePackageType updatePkgType);
        uint UpdateCheckInterval { get; [param: In()] set; }
        uint MaxIncrementalDBUpdates { get; [param: In()] set; }
        bool ForceFullDBUpdate { get; [param: In()] set; }
        string ProgramVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string ControllersVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBClsPkgVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBVersion { [return: MarshalAs(UnmanagedType.BStr)] get; }
        long DBPublicationDate { get; }
        bool AutoUpdateDbCls { get; [param: In()] set; }
        bool AutoUpdateSdkCtlr { get; [param: In()] set; }
        void SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        /// <summary>
        /// V3's slots end here; every member below sits in later slots.
        /// </summary>
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        void PowerSuspendNotification();
        /// <summary>
        /// Suspend and resume are separate calls. The resume flag tells the implementation whether
        /// a suspend call came before it, so a resume can be reported even without one.
        /// </summary>
        void PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        /// <summary>
        /// BetaChannelUpdates is a read-write bool, so it adds two slots: a getter and then a
        /// setter.
        /// </summary>
        bool BetaChannelUpdates { get; [param: In()] set; }
        void ReplaceUI([In()] uint sessionId);
        void SetDORPending([In()] bool vbDorIsPending);
        /// <summary>
        /// The return is a SAFEARRAY of VT_I4, which the marshaller turns into a managed int[]. Its
        /// elements have the same int type that GetMessageDetails takes as msgID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)] int[] GetMessageIDList();
        /// <summary>
        /// Eleven out parameters carry one message's fields. Text comes back as BSTRs and the
        /// counters as unsigned ints. The start and end dates are strings, so any parsing is left
        /// to the caller.
        /// </summary>
        void GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        void SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        string LastDbUpdateTimeStamp { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This takes one package type and a signed minimum age, so each package type needs its own
        /// call.
        /// </summary>
        void SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        void SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        /// <summary>
        /// This extends UpdateComplete with a result code and an auxiliary code. Both methods keep
        /// their slots, so callers can use either one.
        /// </summary>
        void UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        /// <summary>
        /// EnableGameMode and DisableGameMode take no arguments, so whatever state lies between
        /// them is held by the implementing object.
        /// </summary>
        void EnableGameMode();
        void DisableGameMode();
        /// <summary>
        /// The BSTR return is converted into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetIrisData();
        /// <summary>
        /// This is V11's last slot; V12 copies the list through here.
        /// </summary>
        bool UseStaging { get; [param: In()] set; }
    }

    /// <summary>
    /// V12 repeats V11's list and appends the Channel property and the ScanStarted/ScanEnded pair.
    /// That comes to four new slots: Channel's getter and setter, then the two methods.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateControllerV12 : IUpdateControllerV11
    {
        void Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        void Stop();
        void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
        _UpdatePhase UpdatePhase { get; }
        bool IsInstallerUpdatePending { get; }
        bool IsSdkControllerUpdatePending { get; }
        void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        void InstallUpdate([In()] _UpdatePackageType updatePkgType);
        void PrepareUpdate();
        void FinishUpdate();
        void UpdateComplete([In()] _UpdatePackageType updatePkgType);
        uint UpdateCheckInterval { get; [param: In()] set; }
        uint MaxIncrementalDBUpdates { get; [param: In()] set; }
        bool ForceFullDBUpdate { get; [param: In()] set; }
        string ProgramVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string ControllersVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBClsPkgVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string DBVersion { [return: MarshalAs(UnmanagedType.BStr)] get; }
        long DBPublicationDate { get; }
        bool AutoUpdateDbCls { get; [param: In()] set; }
        bool AutoUpdateSdkCtlr { get; [param: In()] set; }
        void SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        void PowerSuspendNotification();
        void PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        bool BetaChannelUpdates { get; [param: In()] set; }
        void ReplaceUI([In()] uint sessionId);
        void SetDORPending([In()] bool vbDorIsPending);
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)] int[] GetMessageIDList();
        void GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        void SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        string LastDbUpdateTimeStamp { [return: MarshalAs(UnmanagedType.BStr)] get; }
        void SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        void SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        void UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        void EnableGameMode();
        void DisableGameMode();
        [return: MarshalAs(UnmanagedType.BStr)] string GetIrisData();
        bool UseStaging { get; [param: In()] set; }
        /// <summary>
        /// Channel is the only new string property in V12, marshalled as BSTR in both directions
        /// like the older version strings.
        /// </summary>
        string Channel { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ScanStarted and ScanEnded are a pair of argument-free calls, bracketing a scan from the
        /// caller's side.
        /// </summary>
        void ScanStarted();
        void ScanEnded();
    }

    /// <summary>
    /// ICleanControllerV2 names no base, so it starts the clean controller chain shown here. With
    /// no members, a caller holding this type can reach only the IUnknown and IDispatch methods
    /// that any dual interface carries.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICleanControllerV2
    {
    }

    /// <summary>
    /// The numbers skip from V5 to V10, so this link joins two points of the chain that are not
    /// adjacent.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICleanControllerV10 : ICleanControllerV5
    {
    }

    /// <summary>
    /// ILicenseControllerV5 has no base of its own and roots the license chain that the later links
    /// build on.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILicenseControllerV5
    {
    }

    /// <summary>
    /// The license controller links below each name the version they extend and declare nothing
    /// further. Types up the chain can then cast to a later version while keeping the earlier one's
    /// identity.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILicenseControllerV7 : ILicenseControllerV6
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILicenseControllerV11 : ILicenseControllerV9
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILicenseControllerV15 : ILicenseControllerV13
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILicenseControllerV17 : ILicenseControllerV16
    {
    }

    /// <summary>
    /// IPoliciesControllerV3 extends the unnumbered IPoliciesController directly, skipping a V2
    /// name.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPoliciesControllerV3 : IPoliciesController
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPoliciesControllerV7 : IPoliciesControllerV6
    {
    }

    /// <summary>
    /// IScanControllerV6 extends V2 directly; the versions between them are not on this path.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanControllerV6 : IScanControllerV2
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanControllerV8 : IScanControllerV7
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanControllerV14 : IScanControllerV13
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanControllerV18 : IScanControllerV17
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanControllerV26 : IScanControllerV24
    {
    }

    /// <summary>
    /// Unlike the update controller versions, IScanParametersV8 restates no base member. Its own
    /// vtable after IDispatch therefore holds only these two properties.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScanParametersV8 : IScanParametersV5
    {
        /// <summary>
        /// PupHandling and PumHandling share the _PupPumHandling type and are each read-write. That
        /// gives four slots in declaration order: PupHandling's getter and setter, then
        /// PumHandling's.
        /// </summary>
        _PupPumHandling PupHandling { get; set; }
        _PupPumHandling PumHandling { get; set; }
    }

    /// <summary>
    /// The ValreTec links follow the same pattern, bridging V5 to V7 and V12 to V13 with no members
    /// of their own.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IValreTecControllerV7 : IValreTecControllerV5
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IValreTecControllerV13 : IValreTecControllerV12
    {
    }
}
