/*
 * Declares the managed view of a dual COM licensing interface whose implementation lives in
 * unmanaged code, so each member here only describes how a call crosses the COM boundary and holds
 * no state of its own. Its members cover starting and stopping the component, activation and trial
 * calls, license, entitlement and trial properties, notification bookkeeping, and account and
 * VPN-related calls. Strings travel as BSTRs, booleans as VARIANT_BOOL, and enums as their
 * underlying integers. The notification calls are tied together by string IDs that
 * GetNotificationIDs returns and the other notification methods take back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport makes the runtime call through a COM object instead of building the type itself,
    /// and the Guid must equal the IID the native object accepts in QueryInterface, or the cast to
    /// this interface throws InvalidCastException. FDual allows calls either through the vtable or
    /// through IDispatch by the DispIds below, FDispatchable marks the interface as
    /// IDispatch-based, and FNonExtensible tells late-bound callers that no members are added at
    /// run time. Because early-bound calls use the vtable, declaration order fixes each slot;
    /// reordering, inserting or removing a member or accessor sends every later call to the wrong
    /// native function.
    /// </summary>
    [ComImport, Guid("09FAE0FE-2897-496A-9FD2-39C86556F1D2"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface ILicenseControllerV13 : ILicenseControllerV12
    {
        /// <param name="pImplDLLPath" MarshalAs="BStr"/>
        /// <param name="pDataPath" MarshalAs="BStr"/>
        /// <param name="pLogController" MarshalAs="Interface"/>
        /// <param name="pProductCode" MarshalAs="BStr"/>
        /// <param name="pProductVersion" MarshalAs="BStr"/>
        /// <param name="pProductBuild" MarshalAs="BStr"/>
        /// <param name="pAffiliateName" MarshalAs="BStr"/>
        /// <param name="pAffiliateID" MarshalAs="BStr"/>
        /// <param name="pPoliciesController" MarshalAs="Interface"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pImplDLLPath, [MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.Interface), In] LogController pLogController, [MarshalAs(UnmanagedType.BStr), In] string pProductCode, [MarshalAs(UnmanagedType.BStr), In] string pProductVersion, [MarshalAs(UnmanagedType.BStr), In] string pProductBuild, [MarshalAs(UnmanagedType.BStr), In] string pAffiliateName, [MarshalAs(UnmanagedType.BStr), In] string pAffiliateID, [MarshalAs(UnmanagedType.Interface), In] PoliciesController pPoliciesController);

        /// <summary>
        /// InternalCall means the body is supplied by the runtime, which forwards the call to the
        /// COM object. With no PreserveSig, a failing HRESULT from the native side is raised as a
        /// managed exception rather than returned, and the same holds for every void member here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();

        /// <summary>
        /// The native out-retval pointer becomes this managed return value, converted as the
        /// LicenseConfig type is declared for interop. A failing HRESULT throws before any value is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        LicenseConfig GetLicenseConfig();

        /// <param name="pLicenseConfig" ref="true"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);

        /// <summary>
        /// Takes nothing and returns nothing, so the only outcome the caller sees directly is
        /// success or an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Check();

        /// <param name="Key" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Activate([MarshalAs(UnmanagedType.BStr), In] string Key, out _ReturnCode ReturnCodeEnum);

        /// <summary>
        /// The bool is marshaled as VARIANT_BOOL by default in COM interop, so the native side
        /// receives -1 for true and 0 for false rather than a one-byte value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Unactivate([In] bool Uninstall);

        /// <summary>
        /// The parameterless form. StartTrialV2 at DispId 78 takes a module and returns a
        /// _ReturnCode, and it occupies its own vtable slot, so the two are separate entry points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void StartTrial();

        /// <summary>
        /// Counterpart of StartTrial with the same shape. EndTrialV2 at DispId 79 is the per-module
        /// form that returns a _ReturnCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void EndTrial();

        /// <param name="ProductCode" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void CanIRun([MarshalAs(UnmanagedType.BStr), In] string ProductCode, out bool Answer);

        /// <summary>
        /// The property and both accessors share DispId 11. Through IDispatch, get and put are told
        /// apart by the invoke flags, while in the vtable the getter takes one slot and the setter
        /// the next, in the order written.
        /// </summary>
        [DispId(11)]
        string MachineId
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// A null managed string is passed to the setter as a null BSTR pointer, and a returned
        /// BSTR is copied into a new managed string and freed by the marshaler.
        /// </summary>
        [DispId(12)]
        string InstallationToken
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Each read crosses the COM boundary again and yields a fresh managed copy of the returned
        /// BSTR. This property is a separate member from the Key parameter taken by Activate and
        /// ActivateV2.
        /// </summary>
        [DispId(13)]
        string Key
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Same BSTR get/put pattern as the other string properties, at DispId 14. The DispId on
        /// the property and both accessors must stay equal.
        /// </summary>
        [DispId(14)]
        string InstallationKey
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// The status is exposed as free text, unlike LicenseState at DispId 28, which uses
        /// _LicenseStateEnum, so callers compare string contents rather than enum values.
        /// </summary>
        [DispId(15)]
        string EntitlementStatus
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Dates in this interface, such as this one and TrialStartDate, TrialEndDate,
        /// LastContactDate, ExpirationDate and EntitlementStartDate, are plain BSTRs, not COM DATE
        /// values. Parsing and format are left to the caller and the native side.
        /// </summary>
        [DispId(16)]
        string EntitlementEndDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// String-typed, like the other entitlement descriptors. The numeric length of the term is
        /// carried separately by EntitlementTermLength at DispId 56.
        /// </summary>
        [DispId(17)]
        string EntitlementTermType
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Exposed as a string rather than a bool, so any yes/no reading is a string comparison.
        /// The get-only EntitlementEnhancedAutoRenew at DispId 65 is a distinct member.
        /// </summary>
        [DispId(18)]
        string EntitlementAutoRenew
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// An int maps directly to a four-byte signed integer, so no MarshalAs is needed. Negative
        /// values are not rejected by this declaration.
        /// </summary>
        [DispId(19)]
        int GraceTermDays
        {
            // The getter returns the native out-retval int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            // [param: In] limits marshaling of the setter's value to the call direction toward the
            // native side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// Another BSTR property with its own DispId. It is unrelated at the interop level to the
        /// Key and InstallationKey properties.
        /// </summary>
        [DispId(20)]
        string EntitlementKey
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Same BSTR get/put shape at DispId 21. Renumbering or moving it would change both
        /// late-bound and vtable calls.
        /// </summary>
        [DispId(21)]
        string EntitlementReferralKey
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// String identifier with get and put, at DispId 22. The marshaler copies the value in each
        /// direction.
        /// </summary>
        [DispId(22)]
        string EntitlementSubscriptionId
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// BSTR property like its neighbours. Each read returns a new managed string copied from
        /// the native result.
        /// </summary>
        [DispId(23)]
        string EntitlementSubscriptionSecret
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Free-text trial status, separate from the TrialUsed bool at DispId 27 and the get-only
        /// BrowserExtensionTrialGiven at DispId 61.
        /// </summary>
        [DispId(24)]
        string TrialStatus
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// String date, paired by name with TrialEndDate at DispId 26. No relation between the two
        /// is enforced in this declaration.
        /// </summary>
        [DispId(25)]
        string TrialStartDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// String date, independent of EntitlementEndDate and ExpirationDate, which use their own
        /// DispIds.
        /// </summary>
        [DispId(26)]
        string TrialEndDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// A bool marshaled as VARIANT_BOOL. SetTrialUsed at DispId 85 is a separate method that
        /// also takes a _LicenseModule, while this setter has no module argument.
        /// </summary>
        [DispId(27)]
        bool TrialUsed
        {
            // Returns the VARIANT_BOOL out-retval converted to a managed bool.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            // Setter slot that follows the getter in the vtable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        /// <summary>
        /// _LicenseStateEnum crosses the boundary as its underlying integer, so the managed enum
        /// members must carry the same numeric values the native side uses.
        /// </summary>
        [DispId(28)]
        _LicenseStateEnum LicenseState
        {
            // The native side can return a number with no named member, and the getter passes it
            // through as that raw enum value without validation.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            // Setter for the enum. Any integer cast to _LicenseStateEnum is passed through
            // unchecked.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }

        /// <summary>
        /// A property distinct from the pProductCode argument of Start and the ProductCode argument
        /// of CanIRun. This declaration does not link their values.
        /// </summary>
        [DispId(29)]
        string ProductCode
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Date-like string with get and put at DispId 30.
        /// </summary>
        [DispId(30)]
        string LastContactDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// BSTR property at DispId 31. Its meaning and accepted values are decided by the native
        /// implementation.
        /// </summary>
        [DispId(31)]
        string Staging
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <param name="EventType" MarshalAs="BStr"/>
        /// <param name="EventTag" MarshalAs="BStr"/>
        /// <param name="Tags" MarshalAs="BStr"/>
        /// <param name="OccuredAt" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void SendEvent([MarshalAs(UnmanagedType.BStr), In] string EventType, [In] uint EventCounter, [MarshalAs(UnmanagedType.BStr), In] string EventTag, [MarshalAs(UnmanagedType.BStr), In] string Tags, [MarshalAs(UnmanagedType.BStr), In] string OccuredAt);

        /// <summary>
        /// Features arrive as a single BSTR. Any structure inside it must be parsed by the caller.
        /// </summary>
        [DispId(33)]
        string EntitlementFeatures
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// A separate date string from EntitlementEndDate and TrialEndDate, each reached through
        /// its own DispId.
        /// </summary>
        [DispId(34)]
        string ExpirationDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. It is matched by name with FinishUpdate, but
        /// nothing in the managed declaration ties the two calls together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void PrepareUpdate();

        /// <summary>
        /// Second call of the pair named with PrepareUpdate, at the next DispId. Any required
        /// pairing is kept only by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void FinishUpdate();

        /// <summary>
        /// The RenewLink property and the Renew_Link method at DispId 38 are separate members.
        /// Late-bound lookup by name needs the exact spelling, including the underscore.
        /// </summary>
        [DispId(37)]
        string RenewLink
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// A parameterless void method, distinct from the RenewLink property despite the similar
        /// name. It has its own vtable slot and DispId 38.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void Renew_Link();

        /// <summary>
        /// String property at DispId 39 with get and put.
        /// </summary>
        [DispId(39)]
        string Id
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// BSTR link property, one of several link strings alongside RenewLink, OfflineUpgradeLink,
        /// AdditionalSeatsLink and the get-only UpgradeLink.
        /// </summary>
        [DispId(40)]
        string InProductUpgradeLink
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Same get/put BSTR shape at DispId 41.
        /// </summary>
        [DispId(41)]
        string OfflineUpgradeLink
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// The flag is passed as VARIANT_BOOL. This interface exposes no getter for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void SetAllowDataCollection([In] bool bAllow);

        /// <summary>
        /// The count comes back through an out int rather than a return value, so the native method
        /// receives a pointer to int as its only argument. Length agreement with the array from
        /// GetNotificationIDs is not enforced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetNotificationCount(out int pNumNotifications);

        /// <returns MarshalAs="UnmanagedType.SafeArray" SafeArraySubType="VT_BSTR"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();

        /// <param name="pID" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void GetNotificationDetails([MarshalAs(UnmanagedType.BStr), In] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);

        /// <param name="pID" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void SetNotificationShown([MarshalAs(UnmanagedType.BStr), In] string pID, [In] int shownOnDay);

        /// <summary>
        /// Type-level counterpart of SetNotificationShown, which targets one notification by ID.
        /// The day is an int in the same form as the shownOnDay argument there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);

        /// <param name="pID" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void ResetNotificationShown([MarshalAs(UnmanagedType.BStr), In] string pID);

        /// <summary>
        /// Type-level counterpart of ResetNotificationShown, keyed by _NotificationType instead of
        /// a string ID. The enum crosses as its integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void ResetNotificationShownForType([In] _NotificationType type);

        /// <summary>
        /// Parameterless notice to the native side. PowerResumeNotification later reports whether
        /// this call was made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void PowerSuspendNotification();

        /// <summary>
        /// The VARIANT_BOOL lets the caller state whether PowerSuspendNotification ran first. The
        /// interface itself does not enforce that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Get-only, so it occupies a single vtable slot. Adding a setter here would shift every
        /// later slot.
        /// </summary>
        [DispId(52)]
        string ComputerName
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Plain int with get and put. No relation to EntitlementVolumeUsed, such as used not
        /// exceeding purchased, is checked in this declaration.
        /// </summary>
        [DispId(53)]
        int EntitlementVolumePurchased
        {
            // Getter returning the native int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            // Setter accepting any int value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        /// <summary>
        /// Companion count to EntitlementVolumePurchased at DispId 54.
        /// </summary>
        [DispId(54)]
        int EntitlementVolumeUsed
        {
            // Getter slot for the used count.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            // Setter slot. The value is passed through unchecked.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        /// <summary>
        /// BSTR link property at DispId 55.
        /// </summary>
        [DispId(55)]
        string AdditionalSeatsLink
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Int length of the entitlement term, with its unit not stated in the declaration. It
        /// complements the string EntitlementTermType.
        /// </summary>
        [DispId(56)]
        int EntitlementTermLength
        {
            // Returns the native int unchanged.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            // Setter slot that directly follows the getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }

        /// <summary>
        /// String date paired by name with EntitlementEndDate. Both are plain BSTRs.
        /// </summary>
        [DispId(57)]
        string EntitlementStartDate
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// One of three separate product-related BSTR properties at DispIds 58, 59 and 60.
        /// </summary>
        [DispId(58)]
        string EntitlementProductsCode
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Second of the product-related BSTR properties.
        /// </summary>
        [DispId(59)]
        string EntitlementProductsCustomerType
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Third of the product-related BSTR properties, read and written independently of the
        /// other two.
        /// </summary>
        [DispId(60)]
        string EntitlementProductsName
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            /// <param name="" MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Get-only bool, so the caller cannot set it through this interface. It takes one vtable
        /// slot.
        /// </summary>
        [DispId(61)]
        bool BrowserExtensionTrialGiven
        {
            // Returns a VARIANT_BOOL converted to a managed bool.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, and it is separate from EndTrial and EndTrialV2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void TrialReset();

        /// <summary>
        /// Error codes here are raw ints, not _ReturnCode values. Values are therefore compared
        /// numerically, with no enum mapping.
        /// </summary>
        [DispId(63)]
        int LastLicensingError
        {
            // Getter returning the stored int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            // Setter, which lets the caller overwrite the value, for example to zero.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }

        /// <summary>
        /// Void and parameterless, so any details it obtains are not returned by this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void RetrieveKeyDetails();

        /// <summary>
        /// Get-only BSTR, unlike the writable EntitlementAutoRenew at DispId 18.
        /// </summary>
        [DispId(65)]
        string EntitlementEnhancedAutoRenew
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVpnPartnerServerList();

        /// <param name="pPublicKey" MarshalAs="BStr"/>
        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RegisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr), In] string pPublicKey);

        /// <param name="pPublicKey" MarshalAs="BStr"/>
        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UnregisterClientVpnPublicKey([MarshalAs(UnmanagedType.BStr), In] string pPublicKey);

        /// <param name="pURLBase" MarshalAs="UnmanagedType.BStr"/>
        /// <param name="pDomainName" MarshalAs="UnmanagedType.BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void SetVOSOverride([MarshalAs(UnmanagedType.BStr)] string pURLBase, [MarshalAs(UnmanagedType.BStr)] string pDomainName);

        /// <param name="pPrimaryDNS" MarshalAs="UnmanagedType.BStr"/>
        /// <param name="pAlternateDNS" MarshalAs="UnmanagedType.BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void SetDNSOverride([MarshalAs(UnmanagedType.BStr)] string pPrimaryDNS, [MarshalAs(UnmanagedType.BStr)] string pAlternateDNS);

        /// <param name="Key" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        _ReturnCode ActivateV2([MarshalAs(UnmanagedType.BStr), In] string Key, [In] _LicenseRedeemMethod RedeemMethod);

        /// <param name="ppOneTimeCode" MarshalAs="UnmanagedType.BStr"/>
        /// <param name="ppTokenExpirationTime" MarshalAs="UnmanagedType.BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        _ReturnCode GenerateOneTimeCode([MarshalAs(UnmanagedType.BStr)] out string ppOneTimeCode, [MarshalAs(UnmanagedType.BStr)] out string ppTokenExpirationTime);

        /// <param name="OneTimeCode" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        _ReturnCode ActivateOneTimeCode([MarshalAs(UnmanagedType.BStr), In] string OneTimeCode);

        /// <summary>
        /// The enum return is the native out-retval and comes back as its integer value. It is
        /// unchecked against the named members of _BackendAPIVersion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        _BackendAPIVersion GetBackendAPIVersion();

        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleData([In] _LicenseModule licenseModule);

        /// <param name="pEmail" MarshalAs="BStr"/>
        /// <param name="pPwd" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        _ReturnCode Authorize([MarshalAs(UnmanagedType.BStr), In] string pEmail, [MarshalAs(UnmanagedType.BStr), In] string pPwd);

        /// <param name="p2FAToken" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        _ReturnCode Verify2FA([MarshalAs(UnmanagedType.BStr), In] string p2FAToken);

        /// <summary>
        /// This _ReturnCode return is the native out-retval, while Activate at DispId 6 exposes its
        /// code as an explicit out argument. Both reach native code as a trailing pointer after the
        /// inputs, and a failing HRESULT still throws instead of producing a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        _ReturnCode StartTrialV2([In] _LicenseModule licenseModule);

        /// <summary>
        /// Per-module counterpart of EndTrial. The _LicenseModule crosses as its integer value, and
        /// the return is the out-retval _ReturnCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        _ReturnCode EndTrialV2([In] _LicenseModule licenseModule);

        /// <summary>
        /// Get-only BSTR, so it takes one vtable slot.
        /// </summary>
        [DispId(80)]
        string UpgradeLink
        {
            /// <returns MarshalAs="BStr"/>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <param name="pVersion" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void SetCtrlPkgVersion([MarshalAs(UnmanagedType.BStr), In] string pVersion);

        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get2FACode();

        /// <returns MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLicenseConfigData();

        /// <param name="ppFirstName" MarshalAs="BStr"/>
        /// <param name="ppLastName" MarshalAs="BStr"/>
        /// <param name="ppMaskedEmail" MarshalAs="BStr"/>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void GetAcctOwnerUserData([MarshalAs(UnmanagedType.BStr)] out string ppFirstName, [MarshalAs(UnmanagedType.BStr)] out string ppLastName, [MarshalAs(UnmanagedType.BStr)] out string ppMaskedEmail);

        /// <summary>
        /// The last declared member, so its vtable slot is the highest. New members must go after
        /// it to keep earlier slots and DispIds unchanged. The bool crosses as VARIANT_BOOL and the
        /// module as its integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void SetTrialUsed([In] _LicenseModule licenseModule, [In] bool value);
    }
}
