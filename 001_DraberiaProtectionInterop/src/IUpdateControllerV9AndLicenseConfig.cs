/*
 * Declares a COM-imported dual interface whose 38 members are reached by fixed DispIds, and a
 * struct whose field order and packing mirror a native record of license and entitlement values.
 * Neither type has managed behaviour of its own. The interface routes calls to an existing COM
 * object, and the struct is only a marshaling layout. String values cross the boundary as BSTRs
 * and are converted to and from managed strings by the marshaler.
 */
namespace Draberia.Protection.Interop
{
  using System;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// ComImport makes the runtime forward calls to an existing COM object with this GUID instead of
  /// implementing them. FDual allows both early-bound vtable calls and IDispatch calls by DispId.
  /// Member order sets the vtable slot order, so inserting, removing or reordering members breaks
  /// early-bound calls.
  /// </summary>
  [ComImport()]
  [Guid("D4215DAB-7574-44DE-8BE9-78CC62597C95")]
  [TypeLibType((TypeLibTypeFlags.FDispatchable | (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)))]
  public interface IUpdateControllerV9 : IUpdateControllerV8
  {
    
    /// <summary>
    /// All eight arguments are input-only. The three interface arguments are passed as COM
    /// interface pointers, and the five strings are passed as BSTRs.
    /// </summary>
    [DispId(1)]
    void Start([In(), MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In(), MarshalAs(UnmanagedType.BStr)] string pDataPath, [In(), MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In(), MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In(), MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In(), MarshalAs(UnmanagedType.BStr)] string pProductCode, [In(), MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In(), MarshalAs(UnmanagedType.BStr)] string pProductBuild);
    
    [DispId(2)]
    void Stop();
    
    /// <summary>
    /// In COM interop a bool defaults to VARIANT_BOOL, so each of the four flags is sent as -1 or
    /// 0. The status comes back through the out parameter rather than a return value.
    /// </summary>
    [DispId(3)]
    void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
    
    [DispId(4)]
    _UpdatePhase UpdatePhase
    {
      // The accessor repeats DispId 4, so a late-bound property get resolves to the same dispatch
      // member as the property.
      [DispId(4)]
      get;
    }
    
    [DispId(5)]
    bool IsInstallerUpdatePending
    {
      [DispId(5)]
      get;
    }
    
    [DispId(6)]
    bool IsSdkControllerUpdatePending
    {
      [DispId(6)]
      get;
    }
    
    /// <summary>
    /// All three results come back as out parameters. The marshaler turns each returned BSTR into a
    /// new managed string and frees the native copy.
    /// </summary>
    [DispId(7)]
    void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [Out(), MarshalAs(UnmanagedType.BStr)] out string filePath, [Out(), MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
    
    [DispId(8)]
    void InstallUpdate([In()] _UpdatePackageType updatePkgType);
    
    [DispId(9)]
    void PrepareUpdate();
    
    [DispId(10)]
    void FinishUpdate();
    
    [DispId(11)]
    void UpdateComplete([In()] _UpdatePackageType updatePkgType);
    
    /// <summary>
    /// The getter and setter share DispId 12. Through IDispatch they differ only by property-get
    /// versus property-put, not by id.
    /// </summary>
    [DispId(12)]
    uint UpdateCheckInterval
    {
      [DispId(12)]
      get;
      [DispId(12)]
      [param: In()]
      set;
    }
    
    [DispId(13)]
    uint MaxIncrementalDBUpdates
    {
      [DispId(13)]
      get;
      [DispId(13)]
      [param: In()]
      set;
    }
    
    [DispId(14)]
    bool ForceFullDBUpdate
    {
      [DispId(14)]
      get;
      [DispId(14)]
      [param: In()]
      set;
    }
    
    [DispId(15)]
    string ProgramVersion
    {
      [DispId(15)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(15)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(16)]
    string ControllersVersion
    {
      [DispId(16)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(16)]
      [param: In()]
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
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(18)]
    string DBVersion
    {
      [DispId(18)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    
    /// <summary>
    /// This property is read-only here, and it is exposed as a 64-bit integer.
    /// </summary>
    [DispId(19)]
    long DBPublicationDate
    {
      [DispId(19)]
      get;
    }
    
    [DispId(20)]
    bool AutoUpdateDbCls
    {
      [DispId(20)]
      get;
      [DispId(20)]
      [param: In()]
      set;
    }
    
    [DispId(21)]
    bool AutoUpdateSdkCtlr
    {
      [DispId(21)]
      get;
      [DispId(21)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// The value is passed as a BSTR here, while DBPublicationDate reads back as a 64-bit integer,
    /// so the two use different representations.
    /// </summary>
    [DispId(22)]
    void SetDBPublicationDate([In(), MarshalAs(UnmanagedType.BStr)] string pubDate);
    
    /// <summary>
    /// The answer arrives as an out VARIANT_BOOL instead of a return value.
    /// </summary>
    [DispId(23)]
    void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
    
    [DispId(24)]
    void PowerSuspendNotification();
    
    [DispId(25)]
    void PowerResumeNotification([In()] bool wasPowerSuspendCalled);
    
    [DispId(26)]
    bool BetaChannelUpdates
    {
      [DispId(26)]
      get;
      [DispId(26)]
      [param: In()]
      set;
    }
    
    [DispId(27)]
    void ReplaceUI([In()] uint sessionId);
    
    [DispId(28)]
    void SetDORPending([In()] bool vbDorIsPending);
    
    /// <summary>
    /// The SAFEARRAY of VT_I4 elements is converted into a new managed int array. Each element is
    /// an id that can be passed to GetMessageDetails.
    /// </summary>
    [DispId(29)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)]
    int[] GetMessageIDList();
    
    /// <summary>
    /// This call returns eleven values through out parameters. The five string values are converted
    /// from BSTRs, and the rest are plain integers or a bool.
    /// </summary>
    [DispId(30)]
    void GetMessageDetails([In()] int msgID, out int target_id, [Out(), MarshalAs(UnmanagedType.BStr)] out string content_type, [Out(), MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [Out(), MarshalAs(UnmanagedType.BStr)] out string start_date, [Out(), MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
    
    [DispId(31)]
    void SetMinimumSupportedComponentPackageVersion([In(), MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
    
    [DispId(32)]
    string LastDbUpdateTimeStamp
    {
      [DispId(32)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    
    [DispId(33)]
    void SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
    
    [DispId(34)]
    void SideLoadDatabase([In(), MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
    
    /// <summary>
    /// This carries the same package type as UpdateComplete, plus two integer codes.
    /// </summary>
    [DispId(35)]
    void UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
    
    [DispId(36)]
    void EnableGameMode();
    
    [DispId(37)]
    void DisableGameMode();
    
    [DispId(38)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIrisData();
  }

  /// <summary>
  /// Fields are laid out in declaration order, with alignment capped at 4 bytes, and each BStr
  /// field occupies one native pointer. For example, GraceTermDays follows nine BStrs, so it sits
  /// at offset 9*8=72 on 64-bit or 9*4=36 on 32-bit. Because of the cap, EntitlementKey then starts
  /// at 76 rather than 80 on 64-bit. Reordering or retyping any field shifts every later offset.
  /// </summary>
  [Guid("AC3965B9-D246-4137-98F8-2E0BC1FAB58F")]
  [StructLayout(LayoutKind.Sequential, Pack=4)]
  public struct LicenseConfig
  {
    
    [MarshalAs(UnmanagedType.BStr)]
    public string MachineId;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string InstallationToken;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string Key;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string Id;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string InstallationKey;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementStatus;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementEndDate;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementTermType;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementAutoRenew;
    
    /// <summary>
    /// This field is a plain 32-bit integer copied by value, so it needs no marshaling attribute.
    /// </summary>
    public int GraceTermDays;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementKey;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementReferralKey;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementSubscriptionId;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementSubscriptionSecret;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string TrialStatus;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string TrialStartDate;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string TrialEndDate;
    
    /// <summary>
    /// VariantBool makes this a 2-byte field that holds -1 for true and 0 for false, not a 4-byte
    /// BOOL.
    /// </summary>
    [MarshalAs(UnmanagedType.VariantBool)]
    public bool TrialUsed;
    
    public _LicenseStateEnum LicenseState;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string ProductCode;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string LastContactDate;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string Staging;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementFeatures;
    
    public int CheckIntervalSeconds;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string ExpirationDate;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string RenewLink;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string InProductUpgradeLink;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string OfflineUpgradeLink;
    
    /// <summary>
    /// This is a 2-byte VARIANT_BOOL, which matches the layout used by TrialUsed.
    /// </summary>
    [MarshalAs(UnmanagedType.VariantBool)]
    public bool UserCancelled;
    
    /// <summary>
    /// These two adjacent 32-bit integers are copied by value, and each takes 4 bytes in the
    /// layout.
    /// </summary>
    public int EntitlementVolumePurchased;
    
    public int EntitlementVolumeUsed;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string EntitlementEnhancedAutoRenew;
    
    public _BackendAPIVersion APIVersion;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string PremiumModule;
    
    [MarshalAs(UnmanagedType.BStr)]
    public string PrivacyModule;
    
    public _LicenseServerID LicenseServer;
  }
}
