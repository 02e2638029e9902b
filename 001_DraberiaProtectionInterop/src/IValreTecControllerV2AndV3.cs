/*
 * Declares two COM dual interfaces, V2 and V3, through which managed code drives an unmanaged
 * controller object via a runtime callable wrapper; V3 extends V2. .NET builds a ComImport
 * interface's vtable only from the members that interface declares itself, so each derived
 * interface redeclares every inherited member with new, in the base order, and then adds its own.
 * V3 repeats all of V2 in V2's order, including StartV2 and the three notifications, and then
 * appends DispIds 33 to 36. A caller casts the wrapper to the newest interface it needs, and the
 * cast throws InvalidCastException when the native object does not answer QueryInterface for that
 * interface's GUID.
 */
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport tells the runtime that this interface only describes an existing COM interface and
    /// that no managed implementation is generated. The Guid below is the IID used in
    /// QueryInterface, so changing it makes every cast to IValreTecControllerV3 fail. FDual exposes
    /// the members both as vtable slots after the seven IUnknown and IDispatch slots and through
    /// Invoke by DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3498D9E4-6476-4AC0-B53A-75BC9955EF37")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IValreTecControllerV3 : IValreTecControllerV2
    {
        /// <summary>
        /// V3's own vtable begins here, so this member must stay first and match V2's first member
        /// exactly. Both paths travel as BSTRs, and a managed null becomes a null BSTR. Like every
        /// void member here, a failing HRESULT returned by the native side is thrown as an
        /// exception rather than returned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        new void Start([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pCoreFolderPath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDefsFolderPath);
        /// <summary>
        /// Stop sits directly after Start in both interfaces. Moving it shifts every later slot,
        /// and the call would then reach a different native method with mismatched arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        new void Stop([System.Runtime.InteropServices.In] bool isShuttingDown);

        /// <summary>
        /// A getter-only property takes one vtable slot. MarshalAs Interface makes the runtime wrap
        /// the returned interface pointer in a managed object of the declared type. Each read is a
        /// separate call into the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        new Draberia.Protection.Interop.CleanController CleanController
        {
            // The accessor repeats the property's DispId so that a late-bound property get
            // resolves to the same member as the vtable getter.
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(4)]
        new Draberia.Protection.Interop.CloudController CloudController
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        new Draberia.Protection.Interop.LicenseController LicenseController
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(6)]
        new Draberia.Protection.Interop.LogController LogController
        {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The DispIds jump from 6 to 10 here, and later past 12, 24 and 26. Keep the gaps as they
        /// are, because IDispatch callers bind by these numbers and renumbering to close the gaps
        /// would point them at other members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        new Draberia.Protection.Interop.TelemetryController TelemetryController
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(11)]
        new Draberia.Protection.Interop.UpdateController UpdateController
        {
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A read-write property takes two consecutive slots, the getter and then the setter, in
        /// the order declared. Reordering the accessors swaps which native entry point each one
        /// reaches.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        new string ProductVersion
        {
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // On the setter the value is marshaled in as a BSTR, the same as the getter's return,
            // so a round trip through this property keeps the string form.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(13)]
            set;
        }

        [System.Runtime.InteropServices.DispId(14)]
        new string ProductBuild
        {
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(14)]
            set;
        }

        /// <summary>
        /// PrepareUpdate and FinishUpdate take no arguments. V3's later FinishUpdateV2 does not
        /// replace FinishUpdate, so FinishUpdate keeps its slot here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        new void PrepareUpdate();
        [System.Runtime.InteropServices.DispId(16)]
        new void FinishUpdate();

        [System.Runtime.InteropServices.DispId(17)]
        new string AffiliateId
        {
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(17)]
            set;
        }

        [System.Runtime.InteropServices.DispId(18)]
        new string AffiliateName
        {
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(18)]
            set;
        }

        [System.Runtime.InteropServices.DispId(19)]
        new string ProductCode
        {
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(19)]
            set;
        }

        [System.Runtime.InteropServices.DispId(20)]
        new string InstallDir
        {
            [System.Runtime.InteropServices.DispId(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(20)]
            set;
        }

        [System.Runtime.InteropServices.DispId(21)]
        new string DataDir
        {
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(21)]
            set;
        }

        [System.Runtime.InteropServices.DispId(22)]
        new string logFile
        {
            [System.Runtime.InteropServices.DispId(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(22)]
            set;
        }

        /// <summary>
        /// The enum has no MarshalAs attribute, so it crosses the boundary as its underlying
        /// integer value in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        new Draberia.Protection.Interop._SCLogLevel LogLevel
        {
            [System.Runtime.InteropServices.DispId(23)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(23)]
            set;
        }

        [System.Runtime.InteropServices.DispId(25)]
        new Draberia.Protection.Interop.PoliciesController PoliciesController
        {
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DelayedStart and DelayInterval are two separate properties with four slots between them,
        /// getter then setter for each.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        new bool DelayedStart
        {
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(27)]
            set;
        }

        [System.Runtime.InteropServices.DispId(28)]
        new int DelayInterval
        {
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(28)]
            set;
        }

        /// <summary>
        /// StartV2 is inherited from V2 and is redeclared with new only to hold its slot in V3. It
        /// adds startTray to the two BSTR paths that Start takes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        new void StartV2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pCoreFolderPath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDefsFolderPath, [System.Runtime.InteropServices.In] bool startTray);
        /// <summary>
        /// The power and session notifications follow StartV2 in the same order as in V2, ending
        /// V3's copy of the V2 layout.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        new void PowerSuspendNotification();
        [System.Runtime.InteropServices.DispId(31)]
        new void PowerResumeNotification();
        /// <summary>
        /// The session id is passed by value as an unsigned 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        new void SessionLogonNotification([System.Runtime.InteropServices.In] uint sessionID);
        /// <summary>
        /// This is the first member V3 adds, with no new modifier, so its slot follows
        /// SessionLogonNotification. The out parameter is filled in by the native side. If the call
        /// throws, the managed variable should not be relied on.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        void NotifyUIComponentsUpdated([System.Runtime.InteropServices.Out] out uint pSessionID);

        /// <summary>
        /// ProceedWithUIUpdate takes the same uint session id type that NotifyUIComponentsUpdated
        /// writes out and that SessionLogonNotification receives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        void ProceedWithUIUpdate([System.Runtime.InteropServices.In] uint sessionID);

        /// <summary>
        /// RestartUI also takes a uint session id by value. It keeps slot order directly after
        /// ProceedWithUIUpdate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        void RestartUI([System.Runtime.InteropServices.In] uint sessionID);

        /// <summary>
        /// FinishUpdateV2 is the last slot of V3, so any member added to V3 must go after it to
        /// leave the existing slots unchanged. Both codes are passed in as 32-bit signed integers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        void FinishUpdateV2([System.Runtime.InteropServices.In] int resultCode,
                            [System.Runtime.InteropServices.In] int auxCode);
    }

    /// <summary>
    /// The same vtable rule applies here. The members taken over from IValreTecController are
    /// redeclared first, in order, and the members this version adds follow them. The dual flag
    /// means callers can bind by slot or through IDispatch, so slot order and DispIds must both
    /// stay as declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("BAFDF38F-72A8-4791-AACC-72EB8E09E460")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IValreTecControllerV2 : IValreTecController
    {
        /// <summary>
        /// V2's member order must match the first part of V3 member for member, so a slot change
        /// here must be repeated in V3 at the same position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        new void Start([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pCoreFolderPath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDefsFolderPath);
        [System.Runtime.InteropServices.DispId(2)]
        new void Stop([System.Runtime.InteropServices.In] bool isShuttingDown);

        /// <summary>
        /// These controller getters keep the same DispIds as V3's, so late-bound callers reach the
        /// same members whichever interface they hold.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        new Draberia.Protection.Interop.CleanController CleanController
        {
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(4)]
        new Draberia.Protection.Interop.CloudController CloudController
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        new Draberia.Protection.Interop.LicenseController LicenseController
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(6)]
        new Draberia.Protection.Interop.LogController LogController
        {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(10)]
        new Draberia.Protection.Interop.TelemetryController TelemetryController
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(11)]
        new Draberia.Protection.Interop.UpdateController UpdateController
        {
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ProductVersion and ProductBuild are read-write BSTR properties. Each takes a getter slot
        /// followed by a setter slot in the order declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        new string ProductVersion
        {
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(13)]
            set;
        }

        [System.Runtime.InteropServices.DispId(14)]
        new string ProductBuild
        {
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(14)]
            set;
        }

        /// <summary>
        /// PrepareUpdate and FinishUpdate have no parameters, so any status from them reaches
        /// managed code only as an exception when the HRESULT signals failure.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        new void PrepareUpdate();

        [System.Runtime.InteropServices.DispId(16)]
        new void FinishUpdate();

        /// <summary>
        /// The string properties from AffiliateId through logFile all follow the same pattern: BSTR
        /// in and out, with one DispId shared by both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        new string AffiliateId
        {
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(17)]
            set;
        }

        [System.Runtime.InteropServices.DispId(18)]
        new string AffiliateName
        {
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(18)]
            set;
        }

        [System.Runtime.InteropServices.DispId(19)]
        new string ProductCode
        {
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(19)]
            set;
        }

        [System.Runtime.InteropServices.DispId(20)]
        new string InstallDir
        {
            [System.Runtime.InteropServices.DispId(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(20)]
            set;
        }

        [System.Runtime.InteropServices.DispId(21)]
        new string DataDir
        {
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(21)]
            set;
        }

        [System.Runtime.InteropServices.DispId(22)]
        new string logFile
        {
            [System.Runtime.InteropServices.DispId(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(22)]
            set;
        }

        /// <summary>
        /// LogLevel uses the same enum type as V3's LogLevel, so a value read through one interface
        /// can be written through the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        new Draberia.Protection.Interop._SCLogLevel LogLevel
        {
            [System.Runtime.InteropServices.DispId(23)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(23)]
            set;
        }

        [System.Runtime.InteropServices.DispId(25)]
        new Draberia.Protection.Interop.PoliciesController PoliciesController
        {
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The bool passes through as declared, with no MarshalAs on either accessor, the same as
        /// Stop's argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        new bool DelayedStart
        {
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(27)]
            set;
        }

        /// <summary>
        /// DelayInterval is a signed 32-bit integer, with the getter slot before the setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        new int DelayInterval
        {
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DispId(28)]
            set;
        }

        /// <summary>
        /// StartV2 is the first member declared without new, marking where V2's own additions begin
        /// after the members redeclared above it. startTray is the only difference from Start's
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        void StartV2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pCoreFolderPath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDefsFolderPath, [System.Runtime.InteropServices.In] bool startTray);
        /// <summary>
        /// The two power notifications take no arguments and occupy consecutive slots, with suspend
        /// before resume. V3 repeats them in this order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        void PowerSuspendNotification();
        [System.Runtime.InteropServices.DispId(31)]
        void PowerResumeNotification();
        /// <summary>
        /// SessionLogonNotification is the last slot of V2. V3 places its additions right after its
        /// copy of this member, so nothing may be added here without the same change in V3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        void SessionLogonNotification([System.Runtime.InteropServices.In] uint sessionID);
    }
}
