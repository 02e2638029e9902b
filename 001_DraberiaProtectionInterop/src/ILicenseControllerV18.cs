/*
 * Describes to .NET COM interop a native licensing controller object, so managed code can call it
 * through a runtime-callable wrapper. Calls reach the object either by vtable slot or through
 * IDispatch, using the DispId on each member. Most members are read-write properties that share
 * state on the native object, together with commands that start or stop the controller, activate
 * or unactivate, run trials, handle notifications and authorize. Strings cross the boundary as
 * BSTRs, and the one array crosses as a SAFEARRAY of BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid must match the IID that the native object answers to in QueryInterface, or the cast
    /// from the wrapper fails. ComImport tells the runtime that the type is defined elsewhere, so
    /// it never generates an implementation. FDual with FDispatchable means the object serves both
    /// vtable calls and IDispatch::Invoke by DispId. FNonExtensible means no members can be added
    /// at run time through IDispatch.
    /// </summary>
    [Guid("D0C724C7-E25C-4505-A300-4677A3DCA32D")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ILicenseControllerV18 : ILicenseControllerV17
    {
        /// <summary>
        /// Early-bound calls on a ComImport interface go to vtable slots in the order the members
        /// are declared here. Inserting, removing or reordering a member shifts every later slot
        /// and calls the wrong native method; the DispIds only steer late-bound IDispatch calls.
        /// InternalCall sends each call to the runtime's COM stub instead of a managed body.
        /// LogController and PoliciesController are marshaled as COM interface pointers, so they
        /// must be objects the runtime can expose to native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr)] [In] string pImplDLLPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductCode, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion, [MarshalAs(UnmanagedType.BStr)] [In] string pProductBuild, [MarshalAs(UnmanagedType.BStr)] [In] string pAffiliateName, [MarshalAs(UnmanagedType.BStr)] [In] string pAffiliateID, [MarshalAs(UnmanagedType.Interface)] [In] PoliciesController pPoliciesController);
        /// <summary>
        /// No member uses PreserveSig. The runtime therefore turns any failing HRESULT from this or
        /// any other call into a managed exception, and callers see failures as thrown exceptions
        /// rather than status values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();
        /// <summary>
        /// The marshaler turns the native final out-retval pointer into this return value, as it
        /// does for every member here that returns something.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        LicenseConfig GetLicenseConfig();
        /// <summary>
        /// The struct is passed by reference but with only the In direction. This hands the
        /// caller's LicenseConfig to the native side and is the counterpart of GetLicenseConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);
        /// <summary>
        /// Check takes no arguments and returns nothing, so its outcome can only show up in the
        /// object's properties or as a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Check();
        /// <summary>
        /// Activate reports its result through an out parameter. ActivateV2 and ActivateV3 take the
        /// same Key string but return the _ReturnCode directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Activate([MarshalAs(UnmanagedType.BStr)] [In] string Key, out _ReturnCode ReturnCodeEnum);
        /// <summary>
        /// Uninstall and the other bool parameters and properties carry no MarshalAs, so COM
        /// interop's default applies. They cross as VARIANT_BOOL: true becomes -1 and false becomes
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Unactivate([In] bool Uninstall);
        /// <summary>
        /// StartTrial and EndTrial take no module and report failure only as an exception.
        /// StartTrialV2 and EndTrialV2 take a _LicenseModule and return a _ReturnCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void StartTrial();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void EndTrial();
        /// <summary>
        /// Answer is assigned only when the call returns normally; a failing HRESULT throws before
        /// the caller can read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void CanIRun([MarshalAs(UnmanagedType.BStr)] [In] string ProductCode, out bool Answer);
        /// <summary>
        /// Each read-write property has a getter and a setter that share one DispId. IDispatch
        /// tells them apart with the DISPATCH_PROPERTYGET and DISPATCH_PROPERTYPUT flags. On the
        /// vtable they take two slots in the order written, getter first.
        /// </summary>
        [DispId(11)]
        string MachineId { [DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(12)]
        string InstallationToken { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Key is a property with DispId 13, separate from Activate's Key parameter. Setting this
        /// property does not call Activate.
        /// </summary>
        [DispId(13)]
        string Key { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        string InstallationKey { [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(15)]
        string EntitlementStatus { [DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(16)]
        string EntitlementEndDate { [DispId(16)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(17)]
        string EntitlementTermType { [DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(18)]
        string EntitlementAutoRenew { [DispId(18)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// GraceTermDays crosses as a 32-bit signed int. Nothing in this declaration limits the
        /// range of the day count.
        /// </summary>
        [DispId(19)]
        int GraceTermDays { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(20)]
        string EntitlementKey { [DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(21)]
        string EntitlementReferralKey { [DispId(21)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(22)]
        string EntitlementSubscriptionId { [DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(23)]
        string EntitlementSubscriptionSecret { [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(24)]
        string TrialStatus { [DispId(24)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(25)]
        string TrialStartDate { [DispId(25)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(26)]
        string TrialEndDate { [DispId(26)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Setting TrialUsed takes no module, whereas SetTrialUsed takes a _LicenseModule along
        /// with the value.
        /// </summary>
        [DispId(27)]
        bool TrialUsed { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Enums cross as their underlying integer. A value returned by the native side that has no
        /// named constant in _LicenseStateEnum still arrives unchanged instead of causing an error.
        /// </summary>
        [DispId(28)]
        _LicenseStateEnum LicenseState { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(29)]
        string ProductCode { [DispId(29)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(30)]
        string LastContactDate { [DispId(30)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(31)]
        string Staging { [DispId(31)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// OccuredAt is a BSTR, not a date type, so the caller passes the time already as text.
        /// EventCounter is unsigned, so negative counts cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void SendEvent([MarshalAs(UnmanagedType.BStr)] [In] string EventType, [In] uint EventCounter, [MarshalAs(UnmanagedType.BStr)] [In] string EventTag, [MarshalAs(UnmanagedType.BStr)] [In] string Tags, [MarshalAs(UnmanagedType.BStr)] [In] string OccuredAt);
        [DispId(33)]
        string EntitlementFeatures { [DispId(33)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(34)]
        string ExpirationDate { [DispId(34)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void FinishUpdate();
        [DispId(37)]
        string RenewLink { [DispId(37)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Renew_Link is a method with its own DispId 38, separate from the RenewLink property at
        /// DispId 37. Late-bound callers must use the exact name they mean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void Renew_Link();
        [DispId(39)]
        string Id { [DispId(39)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(39)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(40)]
        string InProductUpgradeLink { [DispId(40)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(41)]
        string OfflineUpgradeLink { [DispId(41)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void SetAllowDataCollection([In] bool bAllow);
        /// <summary>
        /// The count comes back through an out parameter, unlike GetNotificationIDs, whose array is
        /// the method's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetNotificationCount(out int pNumNotifications);
        /// <summary>
        /// The native SAFEARRAY of BSTR is converted into a managed string array. Each entry is the
        /// kind of ID that GetNotificationDetails, SetNotificationShown and ResetNotificationShown
        /// take as pID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();
        /// <summary>
        /// For one ID, this call fills all eight out values in a single round trip. The two flags
        /// arrive as VARIANT_BOOL, and the three enums arrive as raw integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void GetNotificationDetails([MarshalAs(UnmanagedType.BStr)] [In] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);
        /// <summary>
        /// SetNotificationShown and ResetNotificationShown work on one notification ID.
        /// SetNotificationTypeShown and ResetNotificationShownForType work on a _NotificationType
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void SetNotificationShown([MarshalAs(UnmanagedType.BStr)] [In] string pID, [In] int shownOnDay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void ResetNotificationShown([MarshalAs(UnmanagedType.BStr)] [In] string pID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void ResetNotificationShownForType([In] _NotificationType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void PowerSuspendNotification();
        /// <summary>
        /// The caller passes whether PowerSuspendNotification was called before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// ComputerName declares only a getter, so assigning it does not compile, and this
        /// interface has no put slot for DispId 52.
        /// </summary>
        [DispId(52)]
        string ComputerName { [DispId(52)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// EntitlementVolumePurchased and EntitlementVolumeUsed are separate signed ints. Nothing
        /// here relates one to the other.
        /// </summary>
        [DispId(53)]
        int EntitlementVolumePurchased { [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(54)]
        int EntitlementVolumeUsed { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(55)]
        string AdditionalSeatsLink { [DispId(55)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(56)]
        int EntitlementTermLength { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(57)]
        string EntitlementStartDate { [DispId(57)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(58)]
        string EntitlementProductsCode { [DispId(58)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(59)]
        string EntitlementProductsCustomerType { [DispId(59)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(60)]
        string EntitlementProductsName { [DispId(60)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// BrowserExtensionTrialGiven declares only a getter and has no setter.
        /// </summary>
        [DispId(61)]
        bool BrowserExtensionTrialGiven { [DispId(61)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void TrialReset();
        /// <summary>
        /// LastLicensingError is declared as a plain int, not a _ReturnCode, so callers get the raw
        /// number and must interpret it themselves.
        /// </summary>
        [DispId(63)]
        int LastLicensingError { [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void RetrieveKeyDetails();
        [DispId(65)]
        string EntitlementEnhancedAutoRenew { [DispId(65)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The reply comes back as a BSTR. The marshaler copies it into a new managed string and
        /// frees the native one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVpnPartnerServerList();
        /// <summary>
        /// RegisterClientVpnPublicKey and UnregisterClientVpnPublicKey both take the public key as
        /// a BSTR and return the native reply as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RegisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr)] [In] string pPublicKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UnregisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr)] [In] string pPublicKey);
        /// <summary>
        /// Unlike most string parameters here, these have no [In] attribute. A string passed by
        /// value still marshals only toward native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void SetVOSOverride([MarshalAs(UnmanagedType.BStr)] string pURLBase, [MarshalAs(UnmanagedType.BStr)] string pDomainName);
        /// <summary>
        /// SetDNSOverride takes two separate strings and returns nothing, so rejected values show
        /// up only as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void SetDNSOverride([MarshalAs(UnmanagedType.BStr)] string pPrimaryDNS, [MarshalAs(UnmanagedType.BStr)] string pAlternateDNS);
        /// <summary>
        /// ActivateV2 returns the _ReturnCode directly, where Activate reports it through an out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        _ReturnCode ActivateV2([MarshalAs(UnmanagedType.BStr)] [In] string Key, [In] _LicenseRedeemMethod RedeemMethod);
        /// <summary>
        /// GenerateOneTimeCode returns a _ReturnCode and also fills two out BSTRs. The marshaler
        /// turns each into a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        _ReturnCode GenerateOneTimeCode([MarshalAs(UnmanagedType.BStr)] out string ppOneTimeCode, [MarshalAs(UnmanagedType.BStr)] out string ppTokenExpirationTime);
        /// <summary>
        /// ActivateOneTimeCode takes the code as a single string and returns the same _ReturnCode
        /// type as the other activation calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        _ReturnCode ActivateOneTimeCode([MarshalAs(UnmanagedType.BStr)] [In] string OneTimeCode);
        /// <summary>
        /// GetBackendAPIVersion returns an enum as its raw integer, so a value with no named
        /// constant still arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        _BackendAPIVersion GetBackendAPIVersion();
        /// <summary>
        /// GetModuleData returns one string for the given _LicenseModule. This declaration says
        /// nothing about the format of that string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleData([In] _LicenseModule licenseModule);
        /// <summary>
        /// Authorize passes the email and password as BSTRs and returns a _ReturnCode rather than a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        _ReturnCode Authorize([MarshalAs(UnmanagedType.BStr)] [In] string pEmail, [MarshalAs(UnmanagedType.BStr)] [In] string pPwd);
        /// <summary>
        /// Verify2FA takes only the token and returns the same _ReturnCode type as Authorize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        _ReturnCode Verify2FA([MarshalAs(UnmanagedType.BStr)] [In] string p2FAToken);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        _ReturnCode StartTrialV2([In] _LicenseModule licenseModule);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        _ReturnCode EndTrialV2([In] _LicenseModule licenseModule);
        [DispId(80)]
        string UpgradeLink { [DispId(80)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void SetCtrlPkgVersion([MarshalAs(UnmanagedType.BStr)] [In] string pVersion);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get2FACode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLicenseConfigData();
        /// <summary>
        /// GetAcctOwnerUserData returns nothing directly; all three values come back as out BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void GetAcctOwnerUserData([MarshalAs(UnmanagedType.BStr)] out string ppFirstName, [MarshalAs(UnmanagedType.BStr)] out string ppLastName, [MarshalAs(UnmanagedType.BStr)] out string ppMaskedEmail);
        /// <summary>
        /// SetTrialUsed sets the trial-used flag for one _LicenseModule, whereas the TrialUsed
        /// property takes no module.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void SetTrialUsed([In] _LicenseModule licenseModule, [In] bool value);
        [DispId(86)]
        string TrialType { [DispId(86)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(86)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// IdtpPlan through IdtpSsoUrl, and the three friendly-name properties after them, declare
        /// only getters.
        /// </summary>
        [DispId(87)]
        string IdtpPlan { [DispId(87)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(88)]
        string IdtpStatus { [DispId(88)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(89)]
        string IdtpOwnership { [DispId(89)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(90)]
        string IdtpSubscriptionId { [DispId(90)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(91)]
        string IdtpEnrolledAt { [DispId(91)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(92)]
        string IdtpSsoUrl { [DispId(92)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(93)]
        string ProductFriendlyName { [DispId(93)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(94)]
        string PremiumEntitlementFriendlyName { [DispId(94)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(95)]
        string PrivacyEntitlementFriendlyName { [DispId(95)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// LicenseServer is read-write and crosses as the raw integer of _LicenseServerID.
        /// </summary>
        [DispId(96)]
        _LicenseServerID LicenseServer { [DispId(96)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(96)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// ActivateV3 takes the same Key and RedeemMethod as ActivateV2 and adds an out string
        /// named pActivateLicenseJson. This declaration does not parse that string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        _ReturnCode ActivateV3([MarshalAs(UnmanagedType.BStr)] [In] string Key, [In] _LicenseRedeemMethod RedeemMethod, [MarshalAs(UnmanagedType.BStr)] out string pActivateLicenseJson);
        /// <summary>
        /// TransactionSource declares only a getter.
        /// </summary>
        [DispId(98)]
        string TransactionSource { [DispId(98)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Members added after PdrStatus need unused DispIds. Placing them at the end keeps every
        /// existing vtable slot and dispatch ID unchanged.
        /// </summary>
        [DispId(99)]
        string PdrStatus { [DispId(99)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
