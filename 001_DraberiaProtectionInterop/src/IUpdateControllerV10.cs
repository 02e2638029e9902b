/*
 * Declares the extended dual COM interface of the update controller, adding properties for check
 * interval, database and version data, game mode, power notifications and message retrieval. It
 * inherits IUpdateControllerV9 yet redeclares Start, Stop, Update and other members with new,
 * since interop builds the vtable of a ComImport interface from its own declarations in order. The
 * redeclared members keep the dispatch ids used by IUpdateController. Declaration order therefore
 * fixes the slot positions, so members must not be reordered or inserted.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop;
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("FCB473CB-B8B5-44A7-A3E0-D83AF05350DF")]
public interface IUpdateControllerV10 : IUpdateControllerV9
{
    [DispId(1)]
    new void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
    [DispId(2)]
    new void Stop();
    [DispId(3)]
    new  void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

    /// <summary>
    /// When DispId sits on both the property and its accessor, the property maps to a dispatch
    /// property-get. Properties with setters add a property-put under the same id.
    /// </summary>
    [DispId(4)]
    _UpdatePhase UpdatePhase { [DispId(4)] get; }

    [DispId(5)]
    bool IsInstallerUpdatePending { [DispId(5)] get; }

    [DispId(6)]
    bool IsSdkControllerUpdatePending { [DispId(6)] get;  }
    [DispId(7)]
    new void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
    [DispId(8)]
    new void InstallUpdate([In] _UpdatePackageType updatePkgType);
    [DispId(9)]
    new void  PrepareUpdate();
    [DispId(10)]
    new void FinishUpdate();
    [DispId(11)]
    new void UpdateComplete([In] _UpdatePackageType updatePkgType);
    [DispId(12)]
    uint UpdateCheckInterval { [DispId(12)] get; [DispId(12)] [param: In] set; }
    [DispId(13)]
    uint MaxIncrementalDBUpdates { [DispId(13)] get; [DispId(13)] [param: In] set; }
    [DispId(14)]
    bool ForceFullDBUpdate { [DispId(14)] get; [DispId(14)] [param: In] set; }
    /// <summary>
    /// The string crosses as a BSTR in both directions, and the setter attributes apply to its
    /// value parameter.
    /// </summary>
    [DispId(15)]
    string ProgramVersion { [DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(15)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
    }
    [DispId(16)]
    string ControllersVersion
    {
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [DispId(16)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }
    [DispId(17)]
    string DBClsPkgVersion
    {
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [DispId(17)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }
    [DispId(18)]
    string DBVersion { [DispId(18)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    /// <summary>
    /// This is read as a 64-bit integer, while SetDBPublicationDate takes the date as a string.
    /// </summary>
    [DispId(19)]
    long DBPublicationDate { [DispId(19)] get; }
    [DispId(20)]
    bool AutoUpdateDbCls { [DispId(20)] get; [DispId(20)] [param: In] set; }
    [DispId(21)]
    bool AutoUpdateSdkCtlr { [DispId(21)] get; [DispId(21)] [param: In] set; }
    [DispId(22)]
    new void SetDBPublicationDate([In, MarshalAs(UnmanagedType.BStr)] string pubDate);
    /// <summary>
    /// The result comes back through an out bool rather than a return value.
    /// </summary>
    [DispId(23)]
    void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
    [DispId(24)]
    void PowerSuspendNotification();
    [DispId(25)]
    void PowerResumeNotification([In] bool wasPowerSuspendCalled);
    [DispId(26)]
    bool BetaChannelUpdates { [DispId(26)] get; [DispId(26)] [param: In] set; }
    [DispId(27)]
    void ReplaceUI([In] uint sessionId);
    [DispId(28)]
    void SetDORPending([In] bool vbDorIsPending);
    /// <summary>
    /// This returns a COM SAFEARRAY of 32-bit integers marshalled into an int[], and each id can be
    /// passed as msgID to GetMessageDetails.
    /// </summary>
    [DispId(29)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
    int[] GetMessageIDList();
    /// <summary>
    /// Ten values come back through out parameters: four strings as BSTR, three unsigned integers,
    /// two ints and one bool.
    /// </summary>
    [DispId(30)]
    void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
    [DispId(31)]
    void SetMinimumSupportedComponentPackageVersion([In, MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
    [DispId(32)]
    string LastDbUpdateTimeStamp { [DispId(32)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(33)]
    void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);
    [DispId(34)]
    void SideLoadDatabase([In, MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
    /// <summary>
    /// Unlike UpdateComplete, this reports a result code and an auxiliary code along with the
    /// package type.
    /// </summary>
    [DispId(35)]
    void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);
    [DispId(36)]
    void EnableGameMode();
    [DispId(37)]
    void DisableGameMode();
    /// <summary>
    /// The data comes back as a single BSTR string.
    /// </summary>
    [DispId(38)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIrisData();
}
