/*
 * Declares the managed view of a dual COM licensing interface, so .NET code calls a native
 * licensing component through a runtime callable wrapper rather than through managed method
 * bodies. A call reaches the native object either through the vtable, in declaration order, or
 * through IDispatch, by the DispId on each member; the DispIds run without gaps from 1 to 0x38.
 * Strings cross the boundary as BSTRs, the two controller arguments of Start as COM interface
 * pointers, and the notification ID list as a SAFEARRAY of BSTRs. No member uses PreserveSig, so a
 * failing HRESULT from the native side surfaces as an exception, and values come back through
 * return values or out parameters.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid marks the interface as implemented by an unmanaged COM object with
    /// that IID. FDual makes it callable both through the vtable and through IDispatch, and
    /// FNonExtensible fixes the dispatch surface to the members listed here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("B44D50B8-E459-4078-9249-3763459B2676")]
    public interface ILicenseControllerV6 : ILicenseControllerV5
    {
        /// <summary>
        /// Members take vtable slots in the order they are written, and a ComImport interface does
        /// not place its base interface's methods in its own vtable. Reordering, inserting or
        /// removing a declaration therefore shifts every later slot and sends early-bound calls to
        /// the wrong native method; the DispIds only guard late-bound callers. Start passes nine
        /// arguments: seven strings as BSTRs and two controller objects as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild, [In, MarshalAs(UnmanagedType.BStr)] string pAffiliateName, [In, MarshalAs(UnmanagedType.BStr)] string pAffiliateID, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Stop();
        /// <summary>
        /// The native method's final out-retval parameter becomes this return value, and the
        /// runtime checks the HRESULT, so a failure throws instead of yielding a default
        /// LicenseConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        LicenseConfig GetLicenseConfig();
        /// <summary>
        /// The configuration struct is passed by pointer to the caller's value and is marked as
        /// input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetLicenseConfig([In] ref LicenseConfig pLicenseConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Check();
        /// <summary>
        /// The HRESULT and the result code are separate channels. A failed call throws, while a
        /// call that completes reports its outcome only through ReturnCodeEnum, so callers must
        /// inspect that out value even when no exception occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Activate([In, MarshalAs(UnmanagedType.BStr)] string Key, out _ReturnCode ReturnCodeEnum);
        /// <summary>
        /// A bool on a COM interface method marshals as VARIANT_BOOL by default, so true arrives on
        /// the native side as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Unactivate([In] bool Uninstall);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void StartTrial();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void EndTrial();
        /// <summary>
        /// The answer comes back in an out bool rather than as a return value, also marshaled as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void CanIRun([In, MarshalAs(UnmanagedType.BStr)] string ProductCode, out bool Answer);

        /// <summary>
        /// Each read/write property uses one DispId for both accessors. IDispatch tells them apart
        /// by the property-get or property-put invoke flag, while in the vtable the getter and
        /// setter occupy separate slots.
        /// </summary>
        [DispId(11)]
        string MachineId { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(12)]
        string InstallationToken { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        string Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        string InstallationKey { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(15)]
        string EntitlementStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The DispIds switch between decimal and hexadecimal but stay consecutive: 15 is followed
        /// by 0x10, which is 16.
        /// </summary>
        [DispId(0x10)]
        string EntitlementEndDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x11)]
        string EntitlementTermType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x12)]
        string EntitlementAutoRenew { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// GraceTermDays is a plain 32-bit int with no BSTR marshaling, unlike the string
        /// properties around it.
        /// </summary>
        [DispId(0x13)]
        int GraceTermDays { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }

        /// <summary>
        /// DispId(20) equals 0x14, so it follows 0x13 on GraceTermDays without a gap.
        /// </summary>
        [DispId(20)]
        string EntitlementKey { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x15)]
        string EntitlementReferralKey { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x16)]
        string EntitlementSubscriptionId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x17)]
        string EntitlementSubscriptionSecret { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x18)]
        string TrialStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x19)]
        string TrialStartDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1a)]
        string TrialEndDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1b)]
        bool TrialUsed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(0x1c)]
        _LicenseStateEnum LicenseState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }

        [DispId(0x1d)]
        string ProductCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispId(30) is 0x1e, continuing after ProductCode at 0x1d. Dates in this interface are
        /// BSTR strings rather than DateTime values, so any parsing or formatting is left to the
        /// caller.
        /// </summary>
        [DispId(30)]
        string LastContactDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1f)]
        string Staging { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// EventCounter marshals as an unsigned 32-bit value. The other four event fields,
        /// including the OccuredAt timestamp, are BSTR strings, so the caller must format the time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void SendEvent([In, MarshalAs(UnmanagedType.BStr)] string EventType, [In] uint EventCounter, [In, MarshalAs(UnmanagedType.BStr)] string EventTag, [In, MarshalAs(UnmanagedType.BStr)] string Tags, [In, MarshalAs(UnmanagedType.BStr)] string OccuredAt);

        [DispId(0x21)]
        string EntitlementFeatures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x22)]
        string ExpirationDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void FinishUpdate();

        [DispId(0x25)]
        string RenewLink { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Renew_Link is a method with its own DispId, 0x26, separate from the RenewLink property
        /// at 0x25. The two names differ only by the underscore, so a late-bound caller must pick
        /// the exact name or DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void Renew_Link();

        [DispId(0x27)]
        string Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispId(40) is 0x28, which follows Id at 0x27.
        /// </summary>
        [DispId(40)]
        string InProductUpgradeLink { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x29)]
        string OfflineUpgradeLink { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void SetAllowDataCollection([In] bool bAllow);
        /// <summary>
        /// The count comes back through an out int rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void GetNotificationCount(out int pNumNotifications);
        /// <summary>
        /// The native SAFEARRAY of BSTRs is converted into a new managed string[] when the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();
        /// <summary>
        /// All eight details for one notification come back as out parameters in a single call. The
        /// ID goes in as a BSTR, the same element type that GetNotificationIDs returns, and the day
        /// values are signed 32-bit ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void GetNotificationDetails([In, MarshalAs(UnmanagedType.BStr)] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        void SetNotificationShown([In, MarshalAs(UnmanagedType.BStr)] string pID, [In] int shownOnDay);
        /// <summary>
        /// The notification type enum is passed by value as its integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        void SetNotificationTypeShown([In] _NotificationType type, [In] int shownOnDay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        void ResetNotificationShown([In, MarshalAs(UnmanagedType.BStr)] string pID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        void ResetNotificationShownForType([In] _NotificationType type);
        /// <summary>
        /// DispId(50) is 0x32, which sits between 0x31 and 0x33.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void PowerSuspendNotification();
        /// <summary>
        /// The flag marshals as VARIANT_BOOL like every other bool in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        /// <summary>
        /// ComputerName declares only a getter, so it has no property-put entry and cannot be
        /// assigned through this interface.
        /// </summary>
        [DispId(0x34)]
        string ComputerName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Volume counts are signed 32-bit ints in both directions.
        /// </summary>
        [DispId(0x35)]
        int EntitlementVolumePurchased { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In] set; }

        [DispId(0x36)]
        int EntitlementVolumeUsed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In] set; }

        [DispId(0x37)]
        string AdditionalSeatsLink { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// At 0x38, or 56, this is the highest DispId and the last vtable entry, so a member added
        /// after it takes the next slot without shifting the existing ones.
        /// </summary>
        [DispId(0x38)]
        int EntitlementTermLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In] set; }
    }
}
