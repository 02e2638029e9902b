/*
 * Declares the managed view of a native licensing object so .NET code can call it through COM.
 * Callers pass file paths, product details and two callback objects to start it, then activate
 * keys, run trials, authorize accounts, manage notifications and VPN keys, and read or write
 * license and entitlement values as properties. Every member is a runtime-provided call into the
 * native object. The runtime converts strings to BSTRs, string arrays to SAFEARRAYs and failing
 * HRESULTs to exceptions. Member order fixes the vtable layout for early-bound calls, and the
 * DispId values identify members for late-bound IDispatch calls, so both must match the native
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The runtime sends this GUID to QueryInterface when a COM object is cast to this type, so it
    /// must equal the native interface identifier or the cast fails with InvalidCastException. The
    /// TypeLibType flags mark the interface as dual, so the same native object answers both direct
    /// vtable calls and IDispatch calls by DispId. Because of ComImport, the runtime lays out the
    /// vtable from the members in the order they are declared. Inserting, removing or reordering a
    /// member shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [Guid("67550381-6239-4A05-B207-5C9DEA9239F6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ILicenseControllerV19 : ILicenseControllerV18
    {
        /// <summary>
        /// Sends everything the native side needs in one call: two paths, five product and
        /// affiliate strings, and two callback objects. Each string is copied into a temporary BSTR
        /// for the length of the call. The two objects cross as COM interface pointers the native
        /// side can keep and call back through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild, [In][MarshalAs(UnmanagedType.BStr)] string pAffiliateName, [In][MarshalAs(UnmanagedType.BStr)] string pAffiliateID, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController);

        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can only surface as an exception
        /// raised from the native HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();

        /// <summary>
        /// The license configuration is the native method's [out, retval] value. A failing HRESULT
        /// throws before any value is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        LicenseConfig GetLicenseConfig();

        /// <summary>
        /// Passed by reference, so the native side receives a pointer to the caller's value. [In]
        /// limits marshaling to the inbound direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);

        /// <summary>
        /// Has no inputs and no result. Its effect can only be observed through the properties
        /// below or through an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Check();

        /// <summary>
        /// Reports its outcome through an out parameter while the method returns void, unlike
        /// ActivateV2 and ActivateV3, which return the same enum type. A failing HRESULT still
        /// throws, so ReturnCodeEnum holds a value only when the call itself succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Activate([In][MarshalAs(UnmanagedType.BStr)] string Key, out _ReturnCode ReturnCodeEnum);

        /// <summary>
        /// A managed bool on a COM interface crosses as a VARIANT_BOOL, so true arrives as -1 and
        /// false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Unactivate([In] bool Uninstall);

        /// <summary>
        /// Takes no arguments. The per-module StartTrialV2 and EndTrialV2 further down take a
        /// module and return a code, while this pair does neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void StartTrial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void EndTrial();

        /// <summary>
        /// Takes its own product code argument rather than reading the ProductCode property. The
        /// yes-or-no answer comes back through the out bool, which crosses as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void CanIRun([In][MarshalAs(UnmanagedType.BStr)] string ProductCode, out bool Answer);

        /// <summary>
        /// One DispId covers the property and both accessors. For example, MachineId uses 11 for
        /// both the IDispatch property get and put. In the vtable the getter and setter take two
        /// consecutive slots, getter first, which the accessor order here reproduces.
        /// </summary>
        [DispId(11)]
        string MachineId
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A read-write BSTR property like MachineId. Its get and put slots come directly after
        /// MachineId's two slots.
        /// </summary>
        [DispId(12)]
        string InstallationToken
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This Key property (DispId 13) is a separate member from the Key parameters of Activate,
        /// ActivateV2 and ActivateV3. The native side alone decides whether activation updates it.
        /// </summary>
        [DispId(13)]
        string Key
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(14)]
        string InstallationKey
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(15)]
        string EntitlementStatus
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        string EntitlementEndDate
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(17)]
        string EntitlementTermType
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(18)]
        string EntitlementAutoRenew
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// An int crosses as a 32-bit signed value without a MarshalAs attribute. A negative value
        /// is therefore passed through unchanged, as is any other value.
        /// </summary>
        [DispId(19)]
        int GraceTermDays
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(20)]
        string EntitlementKey
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(21)]
        string EntitlementReferralKey
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(22)]
        string EntitlementSubscriptionId
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(23)]
        string EntitlementSubscriptionSecret
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(24)]
        string TrialStatus
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(25)]
        string TrialStartDate
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(26)]
        string TrialEndDate
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write flag without a module argument. SetTrialUsed later in the interface sets the
        /// same kind of flag for one specific _LicenseModule.
        /// </summary>
        [DispId(27)]
        bool TrialUsed
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// An enum crosses COM as its underlying integer. A value the managed enum does not name
        /// still round-trips as that number.
        /// </summary>
        [DispId(28)]
        _LicenseStateEnum LicenseState
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(29)]
        string ProductCode
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(30)]
        string LastContactDate
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(31)]
        string Staging
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// EventCounter is unsigned, so values above int.MaxValue cross without sign problems.
        /// OccuredAt is a plain string, so the caller chooses the date text format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void SendEvent([In][MarshalAs(UnmanagedType.BStr)] string EventType, [In] uint EventCounter, [In][MarshalAs(UnmanagedType.BStr)] string EventTag, [In][MarshalAs(UnmanagedType.BStr)] string Tags, [In][MarshalAs(UnmanagedType.BStr)] string OccuredAt);

        [DispId(33)]
        string EntitlementFeatures
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(34)]
        string ExpirationDate
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared as a pair with FinishUpdate. Both take no arguments and return nothing, so any
        /// failure appears only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void PrepareUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void FinishUpdate();

        /// <summary>
        /// The RenewLink property has DispId 37. The Renew_Link method below has DispId 38, so a
        /// late-bound lookup by name reaches a different member depending on the underscore.
        /// </summary>
        [DispId(37)]
        string RenewLink
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void Renew_Link();

        /// <summary>
        /// This property is DispId 39. The name crosses unchanged and is matched as written by
        /// late-bound callers.
        /// </summary>
        [DispId(39)]
        string Id
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(40)]
        string InProductUpgradeLink
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(41)]
        string OfflineUpgradeLink
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The bool becomes a VARIANT_BOOL. The call has no return value, so success is shown only
        /// by the absence of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void SetAllowDataCollection([In] bool bAllow);

        /// <summary>
        /// The count arrives through an out int rather than a return value. GetNotificationIDs
        /// returns the IDs themselves as an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetNotificationCount(out int pNumNotifications);

        /// <summary>
        /// The native side returns a SAFEARRAY of BSTRs. The marshaler copies it into a new
        /// string[] and frees the native array, so the caller owns only the managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();

        /// <summary>
        /// Takes one notification ID string, the kind of value GetNotificationIDs returns, and
        /// fills eight out values in a single round trip. The three day values are plain ints and
        /// the two flags cross as VARIANT_BOOLs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void GetNotificationDetails([In][MarshalAs(UnmanagedType.BStr)] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);

        /// <summary>
        /// Records a shown day for one notification ID. SetNotificationTypeShown records the same
        /// kind of value for every notification of one _NotificationType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void SetNotificationShown([In][MarshalAs(UnmanagedType.BStr)] string pID, [In] int shownOnDay);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);

        /// <summary>
        /// Clears the shown state for one ID. ResetNotificationShownForType does the same for a
        /// whole type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void ResetNotificationShown([In][MarshalAs(UnmanagedType.BStr)] string pID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void ResetNotificationShownForType([In] _NotificationType type);

        /// <summary>
        /// Takes no arguments. The matching resume call receives a flag saying whether this call
        /// was made, so the native side can tell a resume that follows a suspend from one that does
        /// not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void PowerSuspendNotification();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// Has a getter only, so the vtable holds one slot here and assigning the property does not
        /// compile.
        /// </summary>
        [DispId(52)]
        string ComputerName
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Purchased and used counts are both read-write ints. EntitlementVolumeAvailable further
        /// down is read-only.
        /// </summary>
        [DispId(53)]
        int EntitlementVolumePurchased
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(54)]
        int EntitlementVolumeUsed
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(55)]
        string AdditionalSeatsLink
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(56)]
        int EntitlementTermLength
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(57)]
        string EntitlementStartDate
        {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(58)]
        string EntitlementProductsCode
        {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(59)]
        string EntitlementProductsCustomerType
        {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(60)]
        string EntitlementProductsName
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only bool. The native VARIANT_BOOL is converted back to a managed bool on return.
        /// </summary>
        [DispId(61)]
        bool BrowserExtensionTrialGiven
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void TrialReset();

        /// <summary>
        /// Holds a licensing error as a raw int. Callers receive the number as stored, without
        /// conversion to any enum.
        /// </summary>
        [DispId(63)]
        int LastLicensingError
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Its results can be read only through the
        /// properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void RetrieveKeyDetails();

        /// <summary>
        /// Read-only, unlike EntitlementAutoRenew (DispId 18), which has both accessors.
        /// </summary>
        [DispId(65)]
        string EntitlementEnhancedAutoRenew
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The result is a single BSTR, so any list structure is encoded inside that one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVpnPartnerServerList();

        /// <summary>
        /// The public key goes in as one string and the native response comes back as another.
        /// UnregisterClientVpnPublicKey has the identical shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RegisterClientVpnPublicKey([In][MarshalAs(UnmanagedType.BStr)] string pPublicKey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UnregisterClientVpnPublicKey([In][MarshalAs(UnmanagedType.BStr)] string pPublicKey);

        /// <summary>
        /// These parameters lack [In], but strings passed by value already marshal only inbound.
        /// The same applies to SetDNSOverride.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void SetVOSOverride([MarshalAs(UnmanagedType.BStr)] string pURLBase, [MarshalAs(UnmanagedType.BStr)] string pDomainName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void SetDNSOverride([MarshalAs(UnmanagedType.BStr)] string pPrimaryDNS, [MarshalAs(UnmanagedType.BStr)] string pAlternateDNS);

        /// <summary>
        /// The _ReturnCode is the [out, retval] value of the native method. A failing HRESULT
        /// throws instead of producing a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        _ReturnCode ActivateV2([In][MarshalAs(UnmanagedType.BStr)] string Key, [In] _LicenseRedeemMethod RedeemMethod);

        /// <summary>
        /// Returns a status code and fills two out strings. The native side allocates both BSTRs,
        /// and the marshaler turns them into managed strings and frees them. ActivateOneTimeCode
        /// takes a code string back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        _ReturnCode GenerateOneTimeCode([MarshalAs(UnmanagedType.BStr)] out string ppOneTimeCode, [MarshalAs(UnmanagedType.BStr)] out string ppTokenExpirationTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        _ReturnCode ActivateOneTimeCode([In][MarshalAs(UnmanagedType.BStr)] string OneTimeCode);

        /// <summary>
        /// The backend version comes back as an enum that crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        _BackendAPIVersion GetBackendAPIVersion();

        /// <summary>
        /// Returns one BSTR per requested _LicenseModule. Each module is a separate round trip.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleData([In] _LicenseModule licenseModule);

        /// <summary>
        /// Credentials cross as plain BSTRs. Verify2FA then takes a token string and returns its
        /// own _ReturnCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        _ReturnCode Authorize([In][MarshalAs(UnmanagedType.BStr)] string pEmail, [In][MarshalAs(UnmanagedType.BStr)] string pPwd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        _ReturnCode Verify2FA([In][MarshalAs(UnmanagedType.BStr)] string p2FAToken);

        /// <summary>
        /// The per-module counterpart of StartTrial. It returns a status code that the older call
        /// lacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        _ReturnCode StartTrialV2([In] _LicenseModule licenseModule);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        _ReturnCode EndTrialV2([In] _LicenseModule licenseModule);

        [DispId(80)]
        string UpgradeLink
        {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Sends a single version string. A failure can only appear as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void SetCtrlPkgVersion([In][MarshalAs(UnmanagedType.BStr)] string pVersion);

        /// <summary>
        /// Returns a string directly, while Verify2FA takes a token and returns a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get2FACode();

        /// <summary>
        /// Returns the configuration as one string, while GetLicenseConfig returns it as a
        /// LicenseConfig value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLicenseConfigData();

        /// <summary>
        /// Attribute order has no effect, so placing DispId before MethodImpl here changes nothing.
        /// The three out BSTRs are freed by the marshaler after conversion.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAcctOwnerUserData([MarshalAs(UnmanagedType.BStr)] out string ppFirstName, [MarshalAs(UnmanagedType.BStr)] out string ppLastName, [MarshalAs(UnmanagedType.BStr)] out string ppMaskedEmail);

        /// <summary>
        /// Takes a module and a value, while the TrialUsed property sets a flag with no module.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void SetTrialUsed([In] _LicenseModule licenseModule, [In] bool value);

        /// <summary>
        /// Read-write string, unlike the read-only block of properties from DispId 87 to 95 that
        /// follows.
        /// </summary>
        [DispId(86)]
        string TrialType
        {
            [DispId(86)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(86)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(87)]
        string IdtpPlan
        {
            [DispId(87)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(88)]
        string IdtpStatus
        {
            [DispId(88)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(89)]
        string IdtpOwnership
        {
            [DispId(89)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(90)]
        string IdtpSubscriptionId
        {
            [DispId(90)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(91)]
        string IdtpEnrolledAt
        {
            [DispId(91)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(92)]
        string IdtpSsoUrl
        {
            [DispId(92)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(93)]
        string ProductFriendlyName
        {
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(94)]
        string PremiumEntitlementFriendlyName
        {
            [DispId(94)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(95)]
        string PrivacyEntitlementFriendlyName
        {
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write enum property, passed as its underlying integer.
        /// </summary>
        [DispId(96)]
        _LicenseServerID LicenseServer
        {
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Adds an out string, named as JSON, to ActivateV2's parameters. The code is the return
        /// value and the text arrives through the out parameter, both only when the call succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        _ReturnCode ActivateV3([In][MarshalAs(UnmanagedType.BStr)] string Key, [In] _LicenseRedeemMethod RedeemMethod, [MarshalAs(UnmanagedType.BStr)] out string pActivateLicenseJson);

        [DispId(98)]
        string TransactionSource
        {
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(99)]
        string PdrStatus
        {
            [DispId(99)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Has a getter only, so it takes one vtable slot and cannot be assigned from C#.
        /// </summary>
        [DispId(100)]
        int EntitlementVolumeAvailable
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Selects the authorization method by enum and sends all of its data as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        _ReturnCode AuthorizeV2([In] _LicenseAuthorizeMethod authorizeMethod, [In][MarshalAs(UnmanagedType.BStr)] string authorizeData);

        /// <summary>
        /// Takes no arguments. The _ReturnCode is the native retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        _ReturnCode Unauthorize();

        /// <summary>
        /// The default value false is inserted by the C# compiler at call sites that omit the
        /// argument. Calling with no argument and calling with false send the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuthorizationToken([In] bool forceUpdate = false);
    }
}
