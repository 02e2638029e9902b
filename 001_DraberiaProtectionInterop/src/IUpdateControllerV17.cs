/*
 * Declares a COM dual interface imported by its IID, through which managed code drives an
 * unmanaged update component. The calls cover starting and stopping it, checking for, preparing
 * and installing packages, reading and setting version, channel and policy properties, reading
 * message lists, and passing power, scan and game-mode notifications. Every member is an
 * InternalCall stub with no managed body, so the runtime forwards each call to the COM object. On
 * the way, the marshaler converts strings to and from BSTRs, bools to COM booleans, and the
 * message list from a SAFEARRAY.
 */
namespace Draberia.Protection.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary>
  /// FDual lets callers reach members either through the vtable or through IDispatch by DispId.
  /// FNonExtensible states that no members are added at run time. Because vtable slots follow
  /// declaration order, reordering members here would send calls to the wrong native method.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  [Guid("E5A2A718-D28A-4957-8A12-C7C43AB9C284")]
  [ComImport]
  public interface IUpdateControllerV17 : IUpdateControllerV16
  {
    /// <summary>
    /// Every argument is input only: the strings go out as BSTRs and the three controller objects
    /// as COM interface pointers. A failing HRESULT from the native side surfaces as a managed
    /// exception rather than a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Stop();

    /// <summary>
    /// The three chk flags and autoApply go in by value. The outcome is reported only through
    /// pStatus, since the COM method's return slot carries the HRESULT.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

    /// <summary>
    /// This property is read-only, and its getter repeats DispId 4 so that late-bound callers
    /// resolve the property and the accessor to the same member.
    /// </summary>
    [DispId(4)]
    _UpdatePhase UpdatePhase
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(5)]
    bool IsInstallerUpdatePending
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      get;
    }

    [DispId(6)]
    bool IsSdkControllerUpdatePending
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// A single call returns three results for the chosen package type. The two BSTR out values are
    /// copied into managed strings by the marshaler, so the caller does not free them.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void InstallUpdate([In] _UpdatePackageType updatePkgType);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PrepareUpdate();

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void FinishUpdate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void UpdateComplete([In] _UpdatePackageType updatePkgType);

    /// <summary>
    /// The getter and setter share DispId 12, and IDispatch tells them apart by the property-get or
    /// property-put invocation kind.
    /// </summary>
    [DispId(12)]
    uint UpdateCheckInterval
    {
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Like the other read-write properties, this one uses one DispId for both accessors, with the
    /// setter's value marked as input only.
    /// </summary>
    [DispId(13)]
    uint MaxIncrementalDBUpdates
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(13)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(13)]
      [param: In]
      set;
    }

    [DispId(14)]
    bool ForceFullDBUpdate
    {
      [DispId(14)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(14)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Version values cross as BSTRs in both directions, so setting null or an empty string is
    /// passed through as a BSTR and not rejected here.
    /// </summary>
    [DispId(15)]
    string ProgramVersion
    {
      [DispId(15)]
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: MarshalAs(UnmanagedType.BStr)]
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(15)]
      set;
    }

    [DispId(16)]
    string ControllersVersion
    {
      [DispId(16)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(17)]
    string DBClsPkgVersion
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(17)]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      [DispId(17)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    /// <summary>
    /// Unlike the version properties above, DBVersion exposes only a getter.
    /// </summary>
    [DispId(18)]
    string DBVersion
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(18)]
      get;
    }

    /// <summary>
    /// This property is read-only and returns a long. The only way in this interface to pass a
    /// publication date in is SetDBPublicationDate, which takes a string instead.
    /// </summary>
    [DispId(19)]
    long DBPublicationDate
    {
      [DispId(19)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(20)]
    bool AutoUpdateDbCls
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(20)]
      get;
      [DispId(20)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(21)]
    bool AutoUpdateSdkCtlr
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(21)]
      get;
      [param: In]
      [DispId(21)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDBPublicationDate([In] [MarshalAs(UnmanagedType.BStr)] string pubDate);

    /// <summary>
    /// The answer comes back through an out bool rather than as a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    void PowerSuspendNotification();

    /// <summary>
    /// The flag tells the native side whether PowerSuspendNotification was called before this
    /// resume.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    void PowerResumeNotification([In] bool wasPowerSuspendCalled);

    [DispId(26)]
    bool BetaChannelUpdates
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(26)]
      get;
      [param: In]
      [DispId(26)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ReplaceUI([In] uint sessionId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void SetDORPending([In] bool vbDorIsPending);

    /// <summary>
    /// The SAFEARRAY of VT_I4 is converted to an int[]. Each element is an ID that can be passed to
    /// GetMessageDetails as msgID.
    /// </summary>
    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
    int[] GetMessageIDList();

    /// <summary>
    /// One ID in, eleven out values back. String fields arrive as BSTR-marshaled strings, and the
    /// counts and times arrive as unsigned ints.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void SetMinimumSupportedComponentPackageVersion([In] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);

    [DispId(32)]
    string LastDbUpdateTimeStamp
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(32)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    /// <summary>
    /// minAge is a signed int applied to a single package type. Nothing here constrains its range.
    /// </summary>
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    void SideLoadDatabase([In] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);

    /// <summary>
    /// This carries the same package type as UpdateComplete, plus two int codes, resultCode and
    /// auxCode.
    /// </summary>
    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);

    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableGameMode();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    void DisableGameMode();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIrisData();

    [DispId(39)]
    bool UseStaging
    {
      [DispId(39)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [DispId(39)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    [DispId(40)]
    string Channel
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(40)]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      [DispId(40)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ScanStarted();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    void ScanEnded();

    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DownloadIrisFile([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

    [DispId(44)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveIrisFile([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

    /// <summary>
    /// The managed bool return maps to the COM method's retval out parameter, while the HRESULT is
    /// still turned into an exception on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(45)]
    bool DoesIrisFileExist([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

    [DispId(46)]
    bool BetaDbUpdates
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(46)]
      get;
      [param: In]
      [DispId(46)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    [DispId(47)]
    bool LegacyDBMode
    {
      [DispId(47)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(47)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// This takes the same three chk flags as Update, but its fourth flag is bypassMetering instead
    /// of autoApply. The status again comes back through an out uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    void CheckForUpdatesV2([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool bypassMetering, out uint pStatus);

    /// <summary>
    /// AutoUpdateInstaller is the last slot, DispId 49. Any new member must be appended after it so
    /// that existing vtable positions stay valid.
    /// </summary>
    [DispId(49)]
    bool AutoUpdateInstaller
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(49)]
      get;
      [DispId(49)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
  }
}
