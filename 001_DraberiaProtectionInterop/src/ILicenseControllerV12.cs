/*
 * Declares the managed view of a COM licensing controller, so .NET code can call the component
 * through runtime-generated interop stubs instead of managed method bodies. A caller casts a COM
 * object reference to this interface. Each member call then crosses into native code: strings go
 * as BSTRs, bools as VARIANT_BOOLs, and enums as their integer values. Every member has a fixed
 * vtable slot set by declaration order, and it also answers late-bound IDispatch calls by its
 * DispId, so both must match the component's type information. Start is the only member that takes
 * the logging and policy controller objects, and Stop takes nothing.
 */
namespace Draberia.Protection.Interop {
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport tells the runtime that no managed code backs these members. The object comes from
    /// COM, and the cast to this interface succeeds only if QueryInterface for the Guid below
    /// succeeds; otherwise it throws InvalidCastException. The flags mark the interface dual
    /// (callable by vtable and by IDispatch), dispatchable, and non-extensible. The CLR builds the
    /// vtable only from members declared in this interface, not from ILicenseControllerV11, so
    /// slots start right after the seven IUnknown and IDispatch methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.GuidAttribute("CDA4F172-98EF-4DF6-89AB-852D1B0EC2D4")]
    public interface ILicenseControllerV12 : Draberia.Protection.Interop.ILicenseControllerV11 {
        
        /// <summary>
        /// Start is the first member, so it takes the first slot after IDispatch, and its nine
        /// arguments are all input-only. Seven are strings sent as BSTRs and two are COM interface
        /// pointers. Argument order is part of the native signature. Swapping two string arguments
        /// still compiles but hands each value to the wrong native parameter. A null string is sent
        /// as a null BSTR. Because PreserveSig is not set, a failing HRESULT surfaces as a thrown
        /// exception, as it does for every member here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Start([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplDLLPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAffiliateName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAffiliateID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.PoliciesController pPoliciesController);

        /// <summary>
        /// Stop takes no arguments and returns only an HRESULT. Managed code therefore sees either
        /// a normal return or a thrown exception, with no other result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Stop();

        /// <summary>
        /// The native method writes LicenseConfig into a hidden out-retval parameter. The marshaler
        /// turns that into the managed return value only after the HRESULT reports success, so a
        /// failing call throws instead of returning a partial struct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Draberia.Protection.Interop.LicenseConfig GetLicenseConfig();

        /// <summary>
        /// The struct goes by reference, so the native side receives a pointer. The InAttribute
        /// marks the data as flowing only toward the component. Any value the component writes
        /// through that pointer is not guaranteed to reach the caller's variable, so reading the
        /// config again with GetLicenseConfig is the way to see its current state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetLicenseConfig([System.Runtime.InteropServices.InAttribute()] ref Draberia.Protection.Interop.LicenseConfig pLicenseConfig);

        /// <summary>
        /// Check neither takes nor returns data beyond the HRESULT. From this call alone, managed
        /// code learns only whether it succeeded or threw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Check();

        /// <summary>
        /// Activate returns its outcome through an out _ReturnCode, while ActivateV2 further down
        /// returns the same enum type as its value. In both forms a failing HRESULT throws before
        /// any code is produced. The Key argument is a separate value from the Key property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Activate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, out Draberia.Protection.Interop._ReturnCode ReturnCodeEnum);

        /// <summary>
        /// No MarshalAs is given, so the bool uses the COM interop default VARIANT_BOOL: true
        /// becomes -1 and false becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Unactivate([System.Runtime.InteropServices.InAttribute()] bool Uninstall);

        /// <summary>
        /// StartTrial takes no module argument, unlike StartTrialV2, which takes a _LicenseModule
        /// and returns a _ReturnCode. This older form reports only success or a thrown exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void StartTrial();

        /// <summary>
        /// EndTrial has no arguments, mirroring StartTrial. EndTrialV2 is the per-module form that
        /// returns a _ReturnCode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void EndTrial();

        /// <summary>
        /// ProductCode is passed as an input BSTR and is independent of the ProductCode property at
        /// DispId 29. Answer is a VARIANT_BOOL the component fills in, and the marshaler copies it
        /// to the caller only after a successful HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void CanIRun([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductCode, out bool Answer);
        
        /// <summary>
        /// A read-write property takes two vtable slots, one for the getter and one for the setter,
        /// both under DispId 11. Late-bound callers tell them apart by the property-get and
        /// property-put flags rather than by DispId. The same layout applies to every read-write
        /// property below, so adding or removing an accessor shifts every later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string MachineId {
            // The getter's native out-retval is a BSTR. The marshaler converts it to a managed
            // string and frees the native copy.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter's value is marked input-only and sent as a BSTR. A null value is sent as
            // a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Like MachineId, InstallationToken is a read-write BSTR property occupying a getter slot
        /// and a setter slot, shared under DispId 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        string InstallationToken {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This Key property is a separate member from the Key argument of Activate, ActivateV2 and
        /// ActivateOneTimeCode. Nothing in the interface ties their values together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        string Key {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// InstallationKey and the InstallationToken property above are separate BSTR properties
        /// with their own DispIds, 14 and 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string InstallationKey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Entitlement status is exposed as free text, not as an enum. Callers compare strings, and
        /// the interface places no limit on which values can appear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        string EntitlementStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The end date travels as a string, not a DateTime. The interface fixes no format, so any
        /// parsing and culture handling happen in the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string EntitlementEndDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The term type is a string, while the term length at DispId 56 is an int. The two are
        /// separate properties with no link enforced here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string EntitlementTermType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Auto-renew is declared as a string, not a bool, so its values pass through the marshaler
        /// as text and are never converted to VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string EntitlementAutoRenew {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// GraceTermDays is a plain 32-bit signed int passed by value, with no MarshalAs needed. It
        /// accepts anything from int.MinValue to int.MaxValue, including zero and negative values,
        /// since the interface adds no range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int GraceTermDays {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EntitlementKey is a read-write BSTR property at DispId 20, separate from both the Key
        /// and InstallationKey properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        string EntitlementKey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// EntitlementReferralKey is a read-write BSTR property at DispId 21 and follows the same
        /// getter-then-setter slot layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string EntitlementReferralKey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The subscription identifier is a read-write BSTR property. Setting it only passes the
        /// string across, and the interface neither requires nor checks any format.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        string EntitlementSubscriptionId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The subscription secret is marshaled as an ordinary BSTR in both directions, like every
        /// other string property here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string EntitlementSubscriptionSecret {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// TrialStatus is text, while LicenseState at DispId 28 is an enum. They are separate
        /// properties, and the interface does not keep them in step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string TrialStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The trial start date is a string, with the same lack of a fixed format as the other date
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        string TrialStartDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The trial end date is a read-write BSTR property. The interface states no ordering
        /// between it and TrialStartDate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        string TrialEndDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// TrialUsed takes no module argument and uses the default VARIANT_BOOL marshaling.
        /// SetTrialUsed at DispId 85 takes a _LicenseModule as well as the bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool TrialUsed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer. A value the component sends that has no
        /// named member still arrives unchanged as a numeric enum value rather than failing to
        /// marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        Draberia.Protection.Interop._LicenseStateEnum LicenseState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This ProductCode property is separate from the pProductCode argument of Start and the
        /// ProductCode argument of CanIRun. The declarations do not connect them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        string ProductCode {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The last contact date is a read-write string property. Its format is not defined by the
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        string LastContactDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Staging is a read-write BSTR property at DispId 31, carrying text in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        string Staging {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SendEvent takes five input-only arguments. EventCounter is a uint, so it can carry
        /// values above int.MaxValue up to uint.MaxValue but no negative numbers. The remaining
        /// four are BSTRs, and OccuredAt passes a time as text in whatever format the caller uses.
        /// Argument order must match the native signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void SendEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string EventType, [System.Runtime.InteropServices.InAttribute()] uint EventCounter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string EventTag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Tags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OccuredAt);
        
        /// <summary>
        /// The feature set is a single string, not an array. Any structure inside it is up to the
        /// component, because nothing here splits or checks it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        string EntitlementFeatures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ExpirationDate has DispId 34, while EntitlementEndDate has DispId 16. They are separate
        /// string properties, and a maintainer should not assume they hold the same value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        string ExpirationDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// PrepareUpdate takes and returns nothing beyond the HRESULT, so failure reaches managed
        /// code only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void PrepareUpdate();

        /// <summary>
        /// FinishUpdate has the same shape as PrepareUpdate, declared right after it. Managed code
        /// gets no result data from either call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void FinishUpdate();
        
        /// <summary>
        /// RenewLink is a read-write string property. The similarly named Renew_Link at DispId 38
        /// is a separate parameterless method with its own slot after this property's two slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        string RenewLink {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Renew_Link takes no arguments and returns no data. It must stay separate from the
        /// RenewLink property, because merging or renaming them would remove a vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void Renew_Link();
        
        /// <summary>
        /// Id is a read-write BSTR property at DispId 39. Whatever identifier it holds is separate
        /// from MachineId and EntitlementSubscriptionId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        string Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// InProductUpgradeLink is a read-write string property. The interface does not check
        /// whether the text is a valid link.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        string InProductUpgradeLink {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// OfflineUpgradeLink is a separate string property from InProductUpgradeLink, with its own
        /// DispId and its own two slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        string OfflineUpgradeLink {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The flag crosses as a VARIANT_BOOL under the default COM marshaling, with true as -1 and
        /// false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        void SetAllowDataCollection([System.Runtime.InteropServices.InAttribute()] bool bAllow);

        /// <summary>
        /// The count arrives through an out int rather than a return value. GetNotificationIDs is a
        /// separate call, so the interface does not guarantee that the count matches that array's
        /// length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        void GetNotificationCount(out int pNumNotifications);

        /// <summary>
        /// The native side returns a SAFEARRAY of BSTRs, which the marshaler converts into a
        /// managed string[]. If the returned array's element type is not VT_BSTR, the call throws
        /// SafeArrayTypeMismatchException instead of returning data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        string[] GetNotificationIDs();

        /// <summary>
        /// For one notification ID, the component fills eight out values: target, type, starting
        /// day, ending day and shown-on day, two VARIANT_BOOL flags, and an alert level. The out
        /// parameters must stay in this exact order, because swapping two ints would still compile
        /// but return each day in the wrong variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        void GetNotificationDetails([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pID, out Draberia.Protection.Interop._NotificationTarget pTarget, out Draberia.Protection.Interop._NotificationType pType, out int pStartingDay, out int pEndingDay, out int pShownOnDay, out bool pShowRepeatedly, out bool pShowIfUiVisible, out Draberia.Protection.Interop._LicenseAlertLevel pAlertLevel);

        /// <summary>
        /// SetNotificationShown takes the same string ID that GetNotificationIDs returns and
        /// GetNotificationDetails reads, along with an int day number. The interface does not check
        /// the day against the starting and ending days that GetNotificationDetails reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        void SetNotificationShown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pID, [System.Runtime.InteropServices.InAttribute()] int shownOnDay);

        /// <summary>
        /// SetNotificationTypeShown works by _NotificationType rather than by ID, taking the enum
        /// as its integer value together with a day number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        void SetNotificationTypeShown([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._NotificationType type, [System.Runtime.InteropServices.InAttribute()] int shownOnDay);

        /// <summary>
        /// ResetNotificationShown takes only the string ID. It is declared as the per-ID
        /// counterpart of SetNotificationShown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        void ResetNotificationShown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pID);

        /// <summary>
        /// ResetNotificationShownForType is the per-type counterpart of SetNotificationTypeShown
        /// and takes only the enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        void ResetNotificationShownForType([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._NotificationType type);

        /// <summary>
        /// PowerSuspendNotification takes no arguments. Its only outcome visible to managed code is
        /// success or a thrown exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        void PowerSuspendNotification();

        /// <summary>
        /// The resume call takes a bool, sent as a VARIANT_BOOL, that tells the component whether
        /// PowerSuspendNotification was called before it. Nothing in the interface enforces that
        /// pairing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void PowerResumeNotification([System.Runtime.InteropServices.InAttribute()] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// ComputerName declares only a getter, so it takes a single vtable slot where read-write
        /// properties take two. Adding a setter here would shift every later member's slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        string ComputerName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// EntitlementVolumePurchased is a plain signed int in both directions, and the interface
        /// adds no range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        int EntitlementVolumePurchased {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EntitlementVolumeUsed is a separate int from the purchased volume. Nothing here requires
        /// it to stay at or below that value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        int EntitlementVolumeUsed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AdditionalSeatsLink is a read-write string property at DispId 55, marshaled as a BSTR
        /// both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        string AdditionalSeatsLink {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// EntitlementTermLength is an int with no unit declared here. It is separate from the
        /// string EntitlementTermType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        int EntitlementTermLength {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The entitlement start date is a string, like the end date at DispId 16, and the
        /// interface defines no ordering between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        string EntitlementStartDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// EntitlementProductsCode is a read-write BSTR property at DispId 58. It is not linked to
        /// the ProductCode property at DispId 29.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string EntitlementProductsCode {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// EntitlementProductsCustomerType is a read-write string property and follows the same
        /// two-slot layout as the others.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string EntitlementProductsCustomerType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// EntitlementProductsName is a read-write BSTR property at DispId 60, exposed as plain
        /// text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        string EntitlementProductsName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// BrowserExtensionTrialGiven is read-only, so it has one getter slot. Its value arrives as
        /// a VARIANT_BOOL converted to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        bool BrowserExtensionTrialGiven {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }

        /// <summary>
        /// TrialReset takes no arguments and applies to no particular module. Its only outcome is
        /// success or a thrown exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        void TrialReset();
        
        /// <summary>
        /// LastLicensingError is a plain int property with a setter as well as a getter. Managed
        /// code can write it, and the interface gives no meaning to any particular value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        int LastLicensingError {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// RetrieveKeyDetails takes nothing and returns nothing beyond the HRESULT. Any details it
        /// produces have to be read through other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        void RetrieveKeyDetails();
        
        /// <summary>
        /// EntitlementEnhancedAutoRenew is read-only and takes a single slot. Like
        /// EntitlementAutoRenew, it is text rather than a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        string EntitlementEnhancedAutoRenew {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The server list comes back as one BSTR string, not an array. Any splitting into entries
        /// is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetVpnPartnerServerList();

        /// <summary>
        /// The public key goes in as a BSTR, and the method returns a BSTR as its out-retval. A
        /// failing HRESULT throws before any string is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RegisterClientVpnPublicKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPublicKey);

        /// <summary>
        /// UnregisterClientVpnPublicKey has the same shape as the register call, with one input key
        /// string and one returned string, in its own slot right after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string UnregisterClientVpnPublicKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPublicKey);

        /// <summary>
        /// These two string parameters have no InAttribute. By-value strings already marshal toward
        /// the callee only, so they behave exactly like the marked inputs elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void SetVOSOverride([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pURLBase, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDomainName);

        /// <summary>
        /// Both DNS strings are sent as BSTRs in this order. Swapping the primary and alternate
        /// arguments at a call site would silently exchange their roles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void SetDNSOverride([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPrimaryDNS, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAlternateDNS);

        /// <summary>
        /// ActivateV2 returns the _ReturnCode as its out-retval and adds a _LicenseRedeemMethod
        /// passed as an integer. A failing HRESULT still throws instead of producing a code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        Draberia.Protection.Interop._ReturnCode ActivateV2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._LicenseRedeemMethod RedeemMethod);

        /// <summary>
        /// The code and its expiry time come back as two out BSTRs, converted to managed strings
        /// after the call. The _ReturnCode is the retval. The expiry time is text with no format
        /// fixed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        Draberia.Protection.Interop._ReturnCode GenerateOneTimeCode([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppOneTimeCode, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppTokenExpirationTime);

        /// <summary>
        /// ActivateOneTimeCode takes a code string as input and returns a _ReturnCode. The
        /// interface does not connect it to the code produced by GenerateOneTimeCode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        Draberia.Protection.Interop._ReturnCode ActivateOneTimeCode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OneTimeCode);

        /// <summary>
        /// GetBackendAPIVersion returns the backend API version as an enum through out-retval. A
        /// value with no named member still arrives as its number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        Draberia.Protection.Interop._BackendAPIVersion GetBackendAPIVersion();

        /// <summary>
        /// The module is passed as its integer enum value, and the method returns one BSTR.
        /// Whatever structure that string holds, the interface does not describe it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetModuleData([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._LicenseModule licenseModule);

        /// <summary>
        /// The email and password both travel as input BSTRs in this order, and the outcome comes
        /// back as a _ReturnCode when the HRESULT succeeds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        Draberia.Protection.Interop._ReturnCode Authorize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pEmail, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPwd);

        /// <summary>
        /// Verify2FA sends a single token string and returns a _ReturnCode. The interface enforces
        /// no required order relative to Authorize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        Draberia.Protection.Interop._ReturnCode Verify2FA([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p2FAToken);

        /// <summary>
        /// StartTrialV2 is the per-module form of StartTrial. It takes a _LicenseModule and reports
        /// a _ReturnCode instead of relying only on the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        Draberia.Protection.Interop._ReturnCode StartTrialV2([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._LicenseModule licenseModule);

        /// <summary>
        /// EndTrialV2 mirrors StartTrialV2, taking the same module enum and returning a
        /// _ReturnCode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        Draberia.Protection.Interop._ReturnCode EndTrialV2([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._LicenseModule licenseModule);

        /// <summary>
        /// SetCtrlPkgVersion has DispId 81, and no member in this declaration uses 80. The gap does
        /// not affect vtable slots, which follow declaration order only, so this method sits
        /// directly after EndTrialV2's slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void SetCtrlPkgVersion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVersion);

        /// <summary>
        /// Get2FACode takes no input and returns one BSTR through out-retval, converted to a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Get2FACode();

        /// <summary>
        /// GetLicenseConfigData returns config data as a string, while GetLicenseConfig returns a
        /// LicenseConfig struct. They are separate members with separate slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLicenseConfigData();

        /// <summary>
        /// GetAcctOwnerUserData returns first name, last name and a masked email as three out BSTRs
        /// in that order. The marshaler converts each one and frees the native string, and
        /// reordering the parameters would mix up the returned values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void GetAcctOwnerUserData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppFirstName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppLastName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppMaskedEmail);

        /// <summary>
        /// SetTrialUsed is declared last, so it takes the final slot. It sets the trial flag for
        /// one _LicenseModule with a VARIANT_BOOL, while the TrialUsed property setter takes only
        /// the bool with no module.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void SetTrialUsed([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._LicenseModule licenseModule, [System.Runtime.InteropServices.InAttribute()] bool value);
    }
}
