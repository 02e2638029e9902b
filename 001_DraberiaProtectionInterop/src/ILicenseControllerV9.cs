/*
 * Declares the managed view of an existing COM licensing interface so .NET code can drive a native
 * component through a runtime callable wrapper. The caller starts it with paths, product and
 * affiliate details and two controller objects. It can then activate, check and run trials, read
 * and write entitlement and trial properties, send events and manage notifications. The GUID and
 * ComImport make the runtime obtain the interface by QueryInterface with that IID instead of
 * implementing it in managed code. Calls go either early-bound through vtable slots that follow
 * declaration order, or late-bound through IDispatch by DispId, so order and numbers must both
 * match the native type library.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual and FDispatchable mark the interface as callable both through its vtable and through
    /// IDispatch, and FNonExtensible says its dispatch members are fixed. A ComImport interface
    /// with no InterfaceType attribute is treated as dual. Its first declared member therefore
    /// comes after the three IUnknown and four IDispatch slots. No member uses PreserveSig, so a
    /// failing HRESULT from any call surfaces as a managed exception rather than a return value.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("B1BDE8B0-F598-4334-9991-ECC7442EEAA6"), ComImport]
    public interface ILicenseControllerV9 : ILicenseControllerV8 {
        /// <summary>
        /// Counting from zero, this is slot 7, right after the seven IUnknown and IDispatch slots;
        /// Stop takes 8 and GetLicenseConfig 9. The two controller arguments go across as COM
        /// interface pointers. Each of the seven string arguments is copied into a newly allocated
        /// BSTR for the call and released after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild, [In, MarshalAs(UnmanagedType.BStr)] string pAffiliateName, [In, MarshalAs(UnmanagedType.BStr)] string pAffiliateID, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The managed return value maps to the native method's final [out, retval] parameter. The
        /// wrapper consumes the HRESULT itself, so a failure shows up as an exception instead of a
        /// default LicenseConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        LicenseConfig GetLicenseConfig();
        /// <summary>
        /// The structure is passed by pointer. Because of [In], the marshaler copies it inward and
        /// need not copy any changes the callee makes back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Check();
        /// <summary>
        /// A normal return only means the HRESULT succeeded. The activation result is delivered
        /// separately in the out enum and has to be read to learn what happened to the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Activate([In, MarshalAs(UnmanagedType.BStr)] string Key, out _ReturnCode ReturnCodeEnum);
        /// <summary>
        /// A bool without MarshalAs on a COM interface method marshals as VARIANT_BOOL, where true
        /// crosses as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Unactivate([In] bool Uninstall);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void StartTrial();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void EndTrial();
        /// <summary>
        /// The answer comes back through the out parameter rather than a return value. The managed
        /// signature therefore stays void, and that shape must match the native method for the slot
        /// to line up.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void CanIRun([In, MarshalAs(UnmanagedType.BStr)] string ProductCode, out bool Answer);
        /// <summary>
        /// Each read-write property takes two consecutive vtable slots, getter first and then
        /// setter, so MachineId uses slots 17 and 18. Under IDispatch both accessors share DispId
        /// 11 and are told apart by the property-get or property-put invoke flag.
        /// </summary>
        [DispId(11)]
        string MachineId {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(12)]
        string InstallationToken {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(13)]
        string Key {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(14)]
        string InstallationKey {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(15)]
        string EntitlementStatus {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispIds switch to hexadecimal here but stay consecutive: 0x10 is 16, one after
        /// EntitlementStatus at 15.
        /// </summary>
        [DispId(0x10)]
        string EntitlementEndDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x11)]
        string EntitlementTermType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x12)]
        string EntitlementAutoRenew {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// A plain int needs no MarshalAs and crosses as a 32-bit signed value in both directions,
        /// unlike the BSTR-marshaled string properties around it.
        /// </summary>
        [DispId(0x13)]
        int GraceTermDays {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
            [param: In]
            set;
        }
        /// <summary>
        /// Decimal 20 equals 0x14, so this continues straight on from 0x13 with no gap in the
        /// dispatch numbering.
        /// </summary>
        [DispId(20)]
        string EntitlementKey {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x15)]
        string EntitlementReferralKey {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x16)]
        string EntitlementSubscriptionId {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x17)]
        string EntitlementSubscriptionSecret {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x18)]
        string TrialStatus {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x19)]
        string TrialStartDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x1a)]
        string TrialEndDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Like the bool method parameters, this property value crosses as VARIANT_BOOL in both the
        /// getter and the setter.
        /// </summary>
        [DispId(0x1b)]
        bool TrialUsed {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            [param: In]
            set;
        }
        /// <summary>
        /// The enum crosses as its underlying integer value, so each managed member must carry the
        /// same number as its native counterpart or states will be misread.
        /// </summary>
        [DispId(0x1c)]
        _LicenseStateEnum LicenseState {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
            [param: In]
            set;
        }
        [DispId(0x1d)]
        string ProductCode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Decimal 30 is 0x1e, one after ProductCode at 0x1d. Date-like values in this interface
        /// cross as BSTR text rather than a date type, so parsing and formatting fall to the
        /// callers.
        /// </summary>
        [DispId(30)]
        string LastContactDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x1f)]
        string Staging {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The occurrence time is passed as a string, not a date, so the native side sees exactly
        /// the text the caller supplies. EventCounter crosses as an unsigned 32-bit value, so it
        /// cannot be negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void SendEvent([In, MarshalAs(UnmanagedType.BStr)] string EventType, [In] uint EventCounter, [In, MarshalAs(UnmanagedType.BStr)] string EventTag, [In, MarshalAs(UnmanagedType.BStr)] string Tags, [In, MarshalAs(UnmanagedType.BStr)] string OccuredAt);
        [DispId(0x21)]
        string EntitlementFeatures {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x22)]
        string ExpirationDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void FinishUpdate();
        /// <summary>
        /// The RenewLink property and the Renew_Link method below are distinct members with their
        /// own DispIds, 0x25 and 0x26. Late-bound callers reach them by name, so the underscore
        /// matters.
        /// </summary>
        [DispId(0x25)]
        string RenewLink {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void Renew_Link();
        [DispId(0x27)]
        string Id {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Decimal 40 is 0x28, continuing the sequence after Id at 0x27.
        /// </summary>
        [DispId(40)]
        string InProductUpgradeLink {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x29)]
        string OfflineUpgradeLink {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void SetAllowDataCollection([In] bool bAllow);
        /// <summary>
        /// The count arrives through an out int instead of a retval, so the method is declared void
        /// and the value has to be read from the argument after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void GetNotificationCount(out int pNumNotifications);
        /// <summary>
        /// The native SAFEARRAY of BSTR elements is converted into a managed string array, with
        /// each element copied out of its BSTR during marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();
        /// <summary>
        /// One call returns eight values through out parameters, and they are only meaningful when
        /// the call returns without throwing. The three enum outputs must share their native
        /// counterparts' underlying values. The booleans use the VARIANT_BOOL form described for
        /// Unactivate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void GetNotificationDetails([In, MarshalAs(UnmanagedType.BStr)] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        void SetNotificationShown([In, MarshalAs(UnmanagedType.BStr)] string pID, [In] int shownOnDay);
        /// <summary>
        /// Unlike the per-ID method above it, this records a shown day against a whole notification
        /// type passed as its enum value. ResetNotificationShownForType is the matching per-type
        /// reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void ResetNotificationShown([In, MarshalAs(UnmanagedType.BStr)] string pID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        void ResetNotificationShownForType([In] _NotificationType type);
        /// <summary>
        /// Decimal 50 is 0x32, so the numbering continues after ResetNotificationShownForType at
        /// 0x31.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void PowerSuspendNotification();
        /// <summary>
        /// The flag crosses as VARIANT_BOOL. The native side receives it as a separate argument
        /// rather than tracking the earlier suspend call through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// With only a getter, this property occupies a single vtable slot, so every later member
        /// sits one slot lower than it would if a setter were declared here.
        /// </summary>
        [DispId(0x34)]
        string ComputerName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Both seat counts are plain 32-bit signed ints, so the native side is not prevented from
        /// storing negative values in either of them.
        /// </summary>
        [DispId(0x35)]
        int EntitlementVolumePurchased {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            [param: In]
            set;
        }
        [DispId(0x36)]
        int EntitlementVolumeUsed {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            [param: In]
            set;
        }
        [DispId(0x37)]
        string AdditionalSeatsLink {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x38)]
        int EntitlementTermLength {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
            [param: In]
            set;
        }
        [DispId(0x39)]
        string EntitlementStartDate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x3a)]
        string EntitlementProductsCode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x3b)]
        string EntitlementProductsCustomerType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Decimal 60 is 0x3c, between EntitlementProductsCustomerType at 0x3b and
        /// BrowserExtensionTrialGiven at 0x3d.
        /// </summary>
        [DispId(60)]
        string EntitlementProductsName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only like ComputerName, so it also takes one slot and one DispId used only with the
        /// property-get flag.
        /// </summary>
        [DispId(0x3d)]
        bool BrowserExtensionTrialGiven {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        void TrialReset();
        /// <summary>
        /// The error is exposed as a raw int rather than an enum, so callers compare against
        /// numeric codes themselves.
        /// </summary>
        [DispId(0x3f)]
        int LastLicensingError {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
            [param: In]
            set;
        }
        /// <summary>
        /// This is the last member, at DispId 0x40 (64). Adding members after it leaves existing
        /// slots and DispIds unchanged, while inserting any member above it moves every later
        /// vtable slot off the native layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        void RetrieveKeyDetails();
    }
}
