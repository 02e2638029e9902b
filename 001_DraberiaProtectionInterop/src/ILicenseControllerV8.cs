/*
 * Declares a managed view of a native COM licensing controller so .NET code can call it either
 * through its vtable or through IDispatch. No member has a managed body: each call is a runtime
 * stub that marshals the arguments into COM types (strings as BSTR, bool as VARIANT_BOOL, the
 * string list as a SAFEARRAY), runs the native method and checks its HRESULT. A failing HRESULT is
 * raised as an exception. Results come back only through return values or out parameters. The GUID
 * is the interface identifier the runtime asks the native object for when a wrapper is cast to
 * this type.
 */
namespace Draberia.Protection.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FDual lets callers bind early through the vtable or late through IDispatch. With no
    /// InterfaceType attribute the runtime treats the interface as dual, so its slots start after
    /// the seven IUnknown and IDispatch methods and follow the order in which members are declared
    /// here. Moving, inserting or deleting a member shifts every later slot and sends early-bound
    /// calls to the wrong native method. FNonExtensible says the dispatch surface is only the
    /// listed members. ComImport marks the interface as defined natively and only described here.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("44ACF635-5275-4730-95E5-03E4D192D8C8")]
    [ComImportAttribute()]
    public interface ILicenseControllerV8 : ILicenseControllerV7 {
        /// <summary>
        /// Sends seven strings and two interface pointers in one call. Each string is copied into a
        /// BSTR that lives only for the call, and a null string crosses as a null BSTR.
        /// LogController and PoliciesController go across as COM interface pointers, so the native
        /// side can call into them. Arguments are matched by position, not by name, so their order
        /// must stay exactly as the native signature has it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void Start([MarshalAs(UnmanagedType.BStr), InAttribute()] string pImplDLLPath, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pDataPath, [MarshalAs(UnmanagedType.Interface), InAttribute()] LogController pLogController, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pProductCode, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pProductVersion, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pProductBuild, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pAffiliateName, [MarshalAs(UnmanagedType.BStr), InAttribute()] string pAffiliateID, [MarshalAs(UnmanagedType.Interface), InAttribute()] PoliciesController pPoliciesController);
        
        /// <summary>
        /// Has neither inputs nor a result, so a caller learns of a failure only from the exception
        /// raised for a failing HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void Stop();
        
        /// <summary>
        /// The native method's out parameter appears as the managed return value because the
        /// signature doesn't preserve the HRESULT. A failing call therefore throws instead of
        /// returning a value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        LicenseConfig GetLicenseConfig();
        
        /// <summary>
        /// The config goes by reference and is marked In, which tells the marshaler it only has to
        /// carry the value into the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void SetLicenseConfig([InAttribute()] ref LicenseConfig pLicenseConfig);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void Check();
        
        /// <summary>
        /// Has two separate ways to report an outcome. A failing HRESULT throws before
        /// ReturnCodeEnum can be read. A successful HRESULT still delivers its own _ReturnCode
        /// value, so returning without an exception only means the call completed; the out value is
        /// the separate result it reports.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void Activate([MarshalAs(UnmanagedType.BStr), InAttribute()] string Key, out _ReturnCode ReturnCodeEnum);
        
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL, where true is all bits set (-1) and false is 0.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void Unactivate([InAttribute()] bool Uninstall);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void StartTrial();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void EndTrial();
        
        /// <summary>
        /// The answer comes back through an out VARIANT_BOOL rather than a return value, with -1
        /// converted to true and 0 to false. The product code is sent as its own BSTR on each call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void CanIRun([MarshalAs(UnmanagedType.BStr), InAttribute()] string ProductCode, out bool Answer);
        
        /// <summary>
        /// The getter and setter share dispatch id 11. Late-bound callers tell them apart by
        /// invoking as a property get or a property put. Early-bound callers reach them as two
        /// separate vtable slots, get first. The same pattern holds for every read-write property
        /// below.
        /// </summary>
        [DispIdAttribute(11)]
        string MachineId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(12)]
        string InstallationToken {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(13)]
        string Key {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(14)]
        string InstallationKey {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(15)]
        string EntitlementStatus {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// Dates travel as BSTR strings, not as DATE or DateTime, so no conversion or validation
        /// happens on this side. The same holds for TrialStartDate, TrialEndDate, LastContactDate,
        /// ExpirationDate and EntitlementStartDate.
        /// </summary>
        [DispIdAttribute(16)]
        string EntitlementEndDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(17)]
        string EntitlementTermType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as a string rather than bool, so callers receive text and must interpret it
        /// themselves.
        /// </summary>
        [DispIdAttribute(18)]
        string EntitlementAutoRenew {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// Crosses as a signed 32-bit value with no MarshalAs and no range check here. A negative
        /// or very large day count reaches the native setter unchanged.
        /// </summary>
        [DispIdAttribute(19)]
        int GraceTermDays {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(20)]
        string EntitlementKey {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(21)]
        string EntitlementReferralKey {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(22)]
        string EntitlementSubscriptionId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(22)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(23)]
        string EntitlementSubscriptionSecret {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(24)]
        string TrialStatus {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(24)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(25)]
        string TrialStartDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(26)]
        string TrialEndDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// Marshaled as VARIANT_BOOL in both directions, like every bool in this interface.
        /// </summary>
        [DispIdAttribute(27)]
        bool TrialUsed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer. A native value with no matching
        /// _LicenseStateEnum member still arrives, and can be told apart only by casting it to that
        /// integer.
        /// </summary>
        [DispIdAttribute(28)]
        _LicenseStateEnum LicenseState {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(29)]
        string ProductCode {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(30)]
        string LastContactDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(31)]
        string Staging {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// EventCounter is unsigned 32-bit, so values from 0 to 4294967295 pass without sign
        /// change. OccuredAt is a plain BSTR, so no date conversion happens here. EventTag and Tags
        /// are separate strings and are not combined on this side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(32)]
        void SendEvent([MarshalAs(UnmanagedType.BStr), InAttribute()] string EventType, [InAttribute()] uint EventCounter, [MarshalAs(UnmanagedType.BStr), InAttribute()] string EventTag, [MarshalAs(UnmanagedType.BStr), InAttribute()] string Tags, [MarshalAs(UnmanagedType.BStr), InAttribute()] string OccuredAt);
        
        [DispIdAttribute(33)]
        string EntitlementFeatures {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(34)]
        string ExpirationDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(34)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(35)]
        void PrepareUpdate();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        void FinishUpdate();
        
        /// <summary>
        /// This property has dispatch id 37 and is separate from the Renew_Link method at id 38.
        /// Late-bound callers must use the exact name or id, because the two names differ only by
        /// the underscore.
        /// </summary>
        [DispIdAttribute(37)]
        string RenewLink {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(37)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(38)]
        void Renew_Link();
        
        [DispIdAttribute(39)]
        string Id {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(39)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(40)]
        string InProductUpgradeLink {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(40)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(41)]
        string OfflineUpgradeLink {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(41)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// The permission goes across as a VARIANT_BOOL. Nothing here reads it back, so its current
        /// value can't be queried through this interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(42)]
        void SetAllowDataCollection([InAttribute()] bool bAllow);
        
        /// <summary>
        /// The count and the IDs from GetNotificationIDs come from two separate calls, and nothing
        /// in this interface ties them together. Code that relies on them matching should use the
        /// returned array's Length.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(43)]
        void GetNotificationCount(out int pNumNotifications);
        
        /// <summary>
        /// The native SAFEARRAY of BSTR is copied into a new managed string array. The marshaler
        /// then frees the native array, so the caller owns only the managed copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(44)]
        string[] GetNotificationIDs();
        
        /// <summary>
        /// One call fills eight out values: three enums (target, type and alert level, each carried
        /// as its underlying integer), three ints for days and two VARIANT_BOOL flags. If the
        /// HRESULT fails, an exception is thrown and none of the out values should be used.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(45)]
        void GetNotificationDetails([MarshalAs(UnmanagedType.BStr), InAttribute()] string pID, out _NotificationTarget pTarget, out _NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out _LicenseAlertLevel pAlertLevel);
        
        /// <summary>
        /// Acts on a single notification chosen by its BSTR ID. SetNotificationTypeShown below
        /// takes a _NotificationType instead. Both pass the day as a plain int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(46)]
        void SetNotificationShown([MarshalAs(UnmanagedType.BStr), InAttribute()] string pID, [InAttribute()] int shownOnDay);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(47)]
        void SetNotificationTypeShown([InAttribute()] _NotificationType type, [InAttribute()] int shownOnDay);
        
        /// <summary>
        /// This reset and ResetNotificationShownForType mirror the two setters above: one is keyed
        /// by ID string, the other by _NotificationType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(48)]
        void ResetNotificationShown([MarshalAs(UnmanagedType.BStr), InAttribute()] string pID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(49)]
        void ResetNotificationShownForType([InAttribute()] _NotificationType type);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        void PowerSuspendNotification();
        
        /// <summary>
        /// The flag is the caller's own report of whether PowerSuspendNotification came first.
        /// Nothing in this interface tracks that pairing, so a resume can be sent without a
        /// matching suspend.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        void PowerResumeNotification([InAttribute()] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// Only a getter is declared, so managed callers can't assign it. It takes one vtable slot,
        /// unlike the two-slot read-write properties around it.
        /// </summary>
        [DispIdAttribute(52)]
        string ComputerName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(52)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// EntitlementVolumePurchased and EntitlementVolumeUsed are independent signed ints. No
        /// relation between them is enforced here, so "used" may exceed "purchased" or be negative
        /// as far as this declaration is concerned.
        /// </summary>
        [DispIdAttribute(53)]
        int EntitlementVolumePurchased {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(53)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(53)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(54)]
        int EntitlementVolumeUsed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(54)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(54)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(55)]
        string AdditionalSeatsLink {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(55)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(55)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// A signed int with no unit or range stated in this declaration. It travels to and from
        /// native code unchanged.
        /// </summary>
        [DispIdAttribute(56)]
        int EntitlementTermLength {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(56)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(56)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(57)]
        string EntitlementStartDate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(57)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(57)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(58)]
        string EntitlementProductsCode {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(58)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(59)]
        string EntitlementProductsCustomerType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(59)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        [DispIdAttribute(60)]
        string EntitlementProductsName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(60)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(60)]
            [param: MarshalAs(UnmanagedType.BStr), InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT_BOOL with a single getter slot. It can't be set through this
        /// interface.
        /// </summary>
        [DispIdAttribute(61)]
        bool BrowserExtensionTrialGiven {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(61)]
            get;
        }
        
        /// <summary>
        /// Holds the last slot of this interface's layout. Any member declared after it must match
        /// a slot the native object actually provides, or early-bound calls to it will go past the
        /// end of the native vtable.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(62)]
        void TrialReset();
    }
}
