/*
 * Declares the managed view of a native COM licensing controller, so .NET code can call it through
 * a runtime-callable wrapper. The interface has no managed code: every member is an InternalCall
 * stub that the runtime forwards to the COM object, either through the vtable slot matching its
 * declaration position or through IDispatch by its DispId. Strings cross as BSTRs, enums as their
 * integer values, the two controller arguments of Start as interface pointers, and the
 * notification ID list as a SAFEARRAY of BSTRs. Because the vtable is built from member order, the
 * order of members here has to match the native type library's order exactly.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the wrapper passes to QueryInterface, so it must equal the
    /// native IID or every cast to this interface fails. FDual means the object serves both vtable
    /// calls and IDispatch calls, and FNonExtensible says its dispatch members are fixed by the
    /// type library. Deriving from ILicenseControllerV19 adds no slots here, because a ComImport
    /// interface's vtable comes only from the members it declares itself. That is why V20 repeats
    /// the full member list, starting from DispId 1. The DispIds run without gaps from 1 to 0x67,
    /// written in decimal at multiples of ten.
    /// </summary>
    [Guid("FFB9BE53-8FE4-4B61-9C25-18E5B4B202E8"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface ILicenseControllerV20 : ILicenseControllerV19
    {
        /// <summary>
        /// With no InterfaceType attribute the interface defaults to dual, so Start takes the first
        /// slot after the seven IUnknown and IDispatch methods. Inserting or reordering anything
        /// above a member shifts the slot of every member below it. The LogController and
        /// PoliciesController arguments are passed as COM interface pointers, and the seven string
        /// arguments are copied into BSTRs for the call only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pImplDLLPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.Interface), In] LogController pLogController, [MarshalAs(UnmanagedType.BStr), In] string pProductCode, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion, [MarshalAs(UnmanagedType.BStr), In] string pProductBuild, [MarshalAs(UnmanagedType.BStr), In] string pAffiliateName, [MarshalAs(UnmanagedType.BStr), In] string pAffiliateID, [MarshalAs(UnmanagedType.Interface), In] PoliciesController pPoliciesController);
        /// <summary>
        /// PreserveSig is not set, so the native method's HRESULT is checked by the runtime: a
        /// failure code surfaces as an exception rather than a return value, here and on every
        /// other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The managed return value maps to a trailing out-retval parameter of the native method,
        /// and the native HRESULT stays hidden behind it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        LicenseConfig GetLicenseConfig();
        /// <summary>
        /// The value is passed by reference and marked In, so the marshaller only has to carry it
        /// toward the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Check();
        /// <summary>
        /// The call reports two outcomes: a failing HRESULT throws, while a call that succeeds
        /// still yields its own _ReturnCode through the out parameter, which the caller must
        /// inspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Activate([MarshalAs(UnmanagedType.BStr), In] string Key, out _ReturnCode ReturnCodeEnum);
        /// <summary>
        /// With no MarshalAs, a bool in a COM interface is marshalled as VARIANT_BOOL, two bytes
        /// with true as -1, and the same holds for every bool on this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Unactivate([In] bool Uninstall);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void StartTrial();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void EndTrial();
        /// <summary>
        /// Answer is filled only when the call returns normally, because an exception from a
        /// failing HRESULT skips the assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void CanIRun([MarshalAs(UnmanagedType.BStr), In] string ProductCode, out bool Answer);
        /// <summary>
        /// Both accessors carry the property's DispId, and IDispatch tells them apart by invoke
        /// kind, get or put. In the vtable they take two consecutive slots, getter first, so adding
        /// or removing an accessor moves every later member.
        /// </summary>
        [DispId(11)]
        string MachineId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(12)]
        string InstallationToken { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }
        [DispId(13)]
        string Key { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        string InstallationKey { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }
        [DispId(15)]
        string EntitlementStatus { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] set; }
        [DispId(0x10)]
        string EntitlementEndDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] set; }
        [DispId(0x11)]
        string EntitlementTermType { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] set; }
        [DispId(0x12)]
        string EntitlementAutoRenew { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] set; }
        /// <summary>
        /// An int needs no MarshalAs: it crosses as a 32-bit signed value, as do the other int
        /// properties here.
        /// </summary>
        [DispId(0x13)]
        int GraceTermDays { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }
        [DispId(20)]
        string EntitlementKey { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        [DispId(0x15)]
        string EntitlementReferralKey { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] set; }
        [DispId(0x16)]
        string EntitlementSubscriptionId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] set; }
        [DispId(0x17)]
        string EntitlementSubscriptionSecret { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] set; }
        [DispId(0x18)]
        string TrialStatus { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] set; }
        [DispId(0x19)]
        string TrialStartDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] set; }
        [DispId(0x1a)]
        string TrialEndDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] set; }
        /// <summary>
        /// This setter has no module argument, unlike SetTrialUsed further down, which takes a
        /// _LicenseModule.
        /// </summary>
        [DispId(0x1b)]
        bool TrialUsed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] set; }
        /// <summary>
        /// The enum crosses as its underlying integer, so its managed values must match the native
        /// enumeration one for one.
        /// </summary>
        [DispId(0x1c)]
        _LicenseStateEnum LicenseState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] set; }
        [DispId(0x1d)]
        string ProductCode { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] set; }
        [DispId(30)]
        string LastContactDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] set; }
        [DispId(0x1f)]
        string Staging { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] set; }
        /// <summary>
        /// EventCounter is a uint and crosses as an unsigned 32-bit value, while OccuredAt is a
        /// string rather than a DateTime, so its format is set by whatever text the caller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void SendEvent([MarshalAs(UnmanagedType.BStr), In] string EventType, [In] uint EventCounter, [MarshalAs(UnmanagedType.BStr), In] string EventTag, [MarshalAs(UnmanagedType.BStr), In] string Tags, [MarshalAs(UnmanagedType.BStr), In] string OccuredAt);
        [DispId(0x21)]
        string EntitlementFeatures { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] set; }
        [DispId(0x22)]
        string ExpirationDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] set; }
        /// <summary>
        /// PrepareUpdate and FinishUpdate take no arguments and return nothing; their only reported
        /// outcome is the HRESULT, which becomes an exception on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void FinishUpdate();
        [DispId(0x25)]
        string RenewLink { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void Renew_Link();
        [DispId(0x27)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] set; }
        [DispId(40)]
        string InProductUpgradeLink { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] set; }
        [DispId(0x29)]
        string OfflineUpgradeLink { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void SetAllowDataCollection([In] bool bAllow);
        /// <summary>
        /// The count comes back through an out int rather than as a return value, so in the native
        /// signature it is a plain out parameter, not the retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void GetNotificationCount(out int pNumNotifications);
        /// <summary>
        /// The SAFEARRAY of BSTRs is turned into a new managed string[], and its elements have the
        /// same string type as the pID arguments of the per-notification methods below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();
        /// <summary>
        /// One call returns eight values through out parameters. The enum values arrive as
        /// integers, and the two bools are read as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void GetNotificationDetails([MarshalAs(UnmanagedType.BStr), In] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);
        /// <summary>
        /// shownOnDay is a plain int, the same type as the pStartingDay, pEndingDay and pShownOnDay
        /// values that GetNotificationDetails returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        void SetNotificationShown([MarshalAs(UnmanagedType.BStr), In] string pID, [In] int shownOnDay);
        /// <summary>
        /// These type-keyed methods take a _NotificationType instead of a string ID, so one call
        /// covers every notification of that type rather than one entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void ResetNotificationShown([MarshalAs(UnmanagedType.BStr), In] string pID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        void ResetNotificationShownForType([In] _NotificationType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void PowerSuspendNotification();
        /// <summary>
        /// wasPowerSuspendCalled lets the caller say whether PowerSuspendNotification ran before
        /// this call; the native side receives it as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// This getter-only property takes a single vtable slot, so adding a setter would shift
        /// every member declared after it.
        /// </summary>
        [DispId(0x34)]
        string ComputerName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        [DispId(0x35)]
        int EntitlementVolumePurchased { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] set; }
        [DispId(0x36)]
        int EntitlementVolumeUsed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] set; }
        [DispId(0x37)]
        string AdditionalSeatsLink { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] set; }
        [DispId(0x38)]
        int EntitlementTermLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] set; }
        [DispId(0x39)]
        string EntitlementStartDate { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] set; }
        [DispId(0x3a)]
        string EntitlementProductsCode { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] set; }
        [DispId(0x3b)]
        string EntitlementProductsCustomerType { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] set; }
        [DispId(60)]
        string EntitlementProductsName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] set; }
        /// <summary>
        /// Also getter-only, with one slot, and the value is read as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x3d)]
        bool BrowserExtensionTrialGiven { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        void TrialReset();
        [DispId(0x3f)]
        int LastLicensingError { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        void RetrieveKeyDetails();
        [DispId(0x41)]
        string EntitlementEnhancedAutoRenew { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        /// <summary>
        /// The three VPN members return their results as BSTRs, which the marshaller turns into
        /// managed strings and frees on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVpnPartnerServerList();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RegisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr), In] string pPublicKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UnregisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr), In] string pPublicKey);
        /// <summary>
        /// These two overrides omit In, but strings passed by value already marshal inward only, so
        /// they behave like the other string arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        void SetVOSOverride([MarshalAs(UnmanagedType.BStr)] string pURLBase, [MarshalAs(UnmanagedType.BStr)] string pDomainName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        void SetDNSOverride([MarshalAs(UnmanagedType.BStr)] string pPrimaryDNS, [MarshalAs(UnmanagedType.BStr)] string pAlternateDNS);
        /// <summary>
        /// Unlike Activate, this form returns the _ReturnCode as the managed result. A failing
        /// HRESULT still throws before any code is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        _ReturnCode ActivateV2([MarshalAs(UnmanagedType.BStr), In] string Key, [In] _LicenseRedeemMethod RedeemMethod);
        /// <summary>
        /// Both strings are out BSTRs allocated by the callee; the marshaller copies them into
        /// managed strings and frees the native buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        _ReturnCode GenerateOneTimeCode([MarshalAs(UnmanagedType.BStr)] out string ppOneTimeCode, [MarshalAs(UnmanagedType.BStr)] out string ppTokenExpirationTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        _ReturnCode ActivateOneTimeCode([MarshalAs(UnmanagedType.BStr), In] string OneTimeCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        _BackendAPIVersion GetBackendAPIVersion();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleData([In] _LicenseModule licenseModule);
        /// <summary>
        /// Email and password are copied into BSTRs for the call. The _ReturnCode result is
        /// separate from the HRESULT, which throws on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        _ReturnCode Authorize([MarshalAs(UnmanagedType.BStr), In] string pEmail, [MarshalAs(UnmanagedType.BStr), In] string pPwd);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        _ReturnCode Verify2FA([MarshalAs(UnmanagedType.BStr), In] string p2FAToken);
        /// <summary>
        /// StartTrialV2 and EndTrialV2 take a _LicenseModule argument, unlike StartTrial and
        /// EndTrial, which take none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        _ReturnCode StartTrialV2([In] _LicenseModule licenseModule);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        _ReturnCode EndTrialV2([In] _LicenseModule licenseModule);
        [DispId(80)]
        string UpgradeLink { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        void SetCtrlPkgVersion([MarshalAs(UnmanagedType.BStr), In] string pVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get2FACode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLicenseConfigData();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        void GetAcctOwnerUserData([MarshalAs(UnmanagedType.BStr)] out string ppFirstName, [MarshalAs(UnmanagedType.BStr)] out string ppLastName, [MarshalAs(UnmanagedType.BStr)] out string ppMaskedEmail);
        /// <summary>
        /// Takes both a module and a VARIANT_BOOL value, unlike the TrialUsed property setter,
        /// which takes only the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        void SetTrialUsed([In] _LicenseModule licenseModule, [In] bool value);
        [DispId(0x56)]
        string TrialType { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)] set; }
        [DispId(0x57)]
        string IdtpPlan { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)] get; }
        [DispId(0x58)]
        string IdtpStatus { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)] get; }
        [DispId(0x59)]
        string IdtpOwnership { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)] get; }
        [DispId(90)]
        string IdtpSubscriptionId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] get; }
        [DispId(0x5b)]
        string IdtpEnrolledAt { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)] get; }
        [DispId(0x5c)]
        string IdtpSsoUrl { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)] get; }
        [DispId(0x5d)]
        string ProductFriendlyName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)] get; }
        [DispId(0x5e)]
        string PremiumEntitlementFriendlyName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)] get; }
        [DispId(0x5f)]
        string PrivacyEntitlementFriendlyName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)] get; }
        /// <summary>
        /// The enum property has a getter and a setter, so it takes two slots like the string
        /// properties.
        /// </summary>
        [DispId(0x60)]
        _LicenseServerID LicenseServer { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)] set; }
        /// <summary>
        /// Returns a status code and also passes a JSON string back through an out BSTR; the string
        /// is filled only if no exception is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)]
        _ReturnCode ActivateV3([MarshalAs(UnmanagedType.BStr), In] string Key, [In] _LicenseRedeemMethod RedeemMethod, [MarshalAs(UnmanagedType.BStr)] out string pActivateLicenseJson);
        [DispId(0x62)]
        string TransactionSource { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)] get; }
        [DispId(0x63)]
        string PdrStatus { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)] get; }
        /// <summary>
        /// A read-only int with one slot, unlike the purchased and used volume properties above,
        /// which have both accessors.
        /// </summary>
        [DispId(100)]
        int EntitlementVolumeAvailable { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; }
        /// <summary>
        /// authorizeData is a single string whose meaning depends on authorizeMethod, where
        /// Authorize takes email and password as separate arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        _ReturnCode AuthorizeV2([In] _LicenseAuthorizeMethod authorizeMethod, [MarshalAs(UnmanagedType.BStr), In] string authorizeData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        _ReturnCode Unauthorize();
        /// <summary>
        /// The default of false is a C# optional value compiled into each call site, so callers
        /// that omit it pass VARIANT_BOOL false to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuthorizationToken([In] bool forceUpdate = false);
    }
}
