/*
 * Exposes a native COM update controller to .NET code. Creating the class makes the runtime
 * instantiate the coclass from its GUID. Every method, property accessor and event below is an
 * extern stub that the runtime forwards to that one native object, so no managed logic runs beyond
 * argument marshalling. The same operations are declared for the base interface and again for
 * IUpdateControllerV2 through IUpdateControllerV17, each later block repeating the earlier members
 * in order and adding a few. Public virtual members serve callers holding the class type, explicit
 * members serve callers holding a matching interface, and eight events relay callbacks from two
 * COM source interfaces.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID is the CLSID of the coclass. Because the class is ComImport, new
    /// UpdateControllerClass() makes the runtime call CoCreateInstance with it and wrap the result
    /// in a runtime callable wrapper; construction throws a COMException when nothing is registered
    /// under that CLSID. ClassInterfaceType.None stops the runtime from generating a class
    /// interface, so COM sees only the listed interfaces. ComSourceInterfaces names the two event
    /// source interfaces, each fully qualified and ended by a null character as that attribute's
    /// format requires; the events at the end of the class bind to them.
    /// </summary>
    [Guid("376be474-56d4-4177-bb4e-5610156f36c8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Draberia.Protection.Interop._IUpdateControllerEvents\0Draberia.Protection.Interop." +
        "_IUpdateControllerEventsV2\0")]
    [ComImport()]
    public class UpdateControllerClass : object, IUpdateController, UpdateController, _IUpdateControllerEvents_Event, IUpdateControllerV2, IUpdateControllerV3, IUpdateControllerV4, IUpdateControllerV5, IUpdateControllerV6, IUpdateControllerV7, IUpdateControllerV8, IUpdateControllerV9, IUpdateControllerV10, IUpdateControllerV11, IUpdateControllerV12, IUpdateControllerV13, IUpdateControllerV14, IUpdateControllerV15, IUpdateControllerV16, IUpdateControllerV17, _IUpdateControllerEventsV2_Event {
        /// <summary>
        /// Public virtual extern members answer calls made through the class type. C# also maps
        /// each one to the same-named member of any listed interface that has no explicit
        /// implementation further down. DispId 1 is the dispatch identifier that late-bound
        /// IDispatch callers use for Start. The five strings travel as BSTRs, with a null string
        /// becoming a null BSTR, and the three controller objects travel as COM interface pointers.
        /// Every argument is [In], so nothing is copied back to the caller. A failing HRESULT from
        /// the native side surfaces as an exception, because these signatures do not preserve the
        /// raw HRESULT.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the only failure signal is an exception
        /// raised from a failing HRESULT. Stop is also declared explicitly for every versioned
        /// interface below. The static type of the caller's reference decides which declaration
        /// runs, but each one reaches the same native object behind the wrapper.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The four flags marshal as VARIANT_BOOL, the default for bool in COM interop, so true
        /// arrives as -1 and false as 0. pStatus is an out value filled by the native call, and its
        /// numbering is defined entirely by the COM object. If the call throws, pStatus carries no
        /// result and must not be read. CheckForUpdatesV2 repeats the first three flags and
        /// replaces the fourth with bypassMetering.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);
        
        /// <summary>
        /// Returns three results through out parameters for the package kind chosen by updPkgType:
        /// a pending flag and two strings. The marshaller copies each BSTR into a new .NET string
        /// and frees the native one, so the caller owns plain managed strings and releases nothing.
        /// A null BSTR comes back as null, so check filePath and pNewVersion before using them. The
        /// same _UpdatePackageType value is the argument that InstallUpdate, UpdateComplete,
        /// UpdateCompleteV2 and SetPackageAging also take.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        /// <summary>
        /// Passes the package kind by value as the enum's underlying integer. It is linked to
        /// GetUpdateDetails only through the shared _UpdatePackageType argument. Any rule that a
        /// details call must come first belongs to the native object, because this wrapper forwards
        /// the call without checking anything.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// Neither PrepareUpdate nor FinishUpdate takes or returns data, so any state they act on
        /// lives inside the native object. The wrapper has no fields and cannot record which of
        /// them has been called or in what order.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrepareUpdate();
        
        /// <summary>
        /// PrepareUpdate has DispId 9 and FinishUpdate has DispId 10. A scripting or late-bound
        /// caller that names these members resolves them to these numbers, while an early-bound
        /// caller reaches them through interface slots and never uses the numbers.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FinishUpdate();
        
        /// <summary>
        /// Reports completion for one package kind only and carries no outcome values.
        /// UpdateCompleteV2, declared further down, takes the same package kind plus a result code
        /// and an auxiliary code.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// The publication date goes in as a BSTR, while the DBPublicationDate property on the
        /// versioned interfaces reads back a 64-bit long. Any parsing between the two forms happens
        /// inside the native object. This wrapper does not validate the string, so a badly formed
        /// date can show up only as an exception from the native call.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        /// <summary>
        /// From here to the explicit SetDBPublicationDate, every member explicitly implements
        /// IUpdateControllerV2. Such a member is reachable only through a reference typed as that
        /// interface, for example ((IUpdateControllerV2)controller).Start(...). The runtime serves
        /// the call by getting the V2 interface from the native object and invoking its slot, so
        /// the arguments are marshalled exactly as for the public Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// Declared separately from the public Stop because each COM interface has its own method
        /// table. A separate declaration per interface lets the runtime send a call to the table of
        /// the interface the caller actually used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.Stop();
        
        /// <summary>
        /// Has the same five parameters as the public Update. A caller holding only an
        /// IUpdateControllerV2 reference lands here, and a failure still surfaces as an exception
        /// rather than as a returned status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        /// <summary>
        /// A get-only property, so IUpdateControllerV2 callers can read the phase but never assign
        /// it. The value comes back as the _UpdatePhase enum and is produced entirely by the native
        /// object. There is no public counterpart, so a caller holding the class type must cast to
        /// an interface to read it.
        /// </summary>
        extern _UpdatePhase IUpdateControllerV2.UpdatePhase {
            // The MethodImpl attribute sits on the accessor rather than on the property, because
            // the getter is the method the runtime actually forwards to the native slot.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// A read-only flag marshalled from VARIANT_BOOL. Unlike GetUpdateDetails it takes no
        /// package-kind argument, so the only way to choose between this flag and
        /// IsSdkControllerUpdatePending is to pick which property to read.
        /// </summary>
        extern bool IUpdateControllerV2.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Together with IsInstallerUpdatePending, this getter gives a caller two pending flags
        /// without the file path and version strings that GetUpdateDetails also returns. Each read
        /// is a separate call into the native object.
        /// </summary>
        extern bool IUpdateControllerV2.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The caller must supply every out parameter even when only the pending flag is needed. C#
        /// discards, as in out _, can stand in for the two strings the caller does not want.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        /// <summary>
        /// The enum argument passes through unchanged. A value cast from an int that matches no
        /// named member of _UpdatePackageType still reaches the native object, because nothing in
        /// the wrapper checks the value against the enum's members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// PrepareUpdate and FinishUpdate each have their own V2 slot. Calling the V2 form of one
        /// and the public form of the other still reaches the same native object, so a caller may
        /// switch reference types between steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// A read-write uint. Because it is unsigned, a negative C# int cannot be assigned without
        /// an explicit cast, and a cast such as unchecked((uint)-1) would send 4294967295. The unit
        /// of the interval is defined by the native side, not by this wrapper.
        /// </summary>
        extern uint IUpdateControllerV2.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Each accessor carries its own MethodImpl because the getter and the setter are
            // separate native methods. The [param: In] on this line targets the setter's implicit
            // value parameter and marks it as flowing into the native object only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Another uint setting under the same unsigned rules, so 0 is the smallest value that can
        /// be sent. The number reaches the native object unchanged, and whatever a value of 0 means
        /// is decided there.
        /// </summary>
        extern uint IUpdateControllerV2.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag sent and returned as VARIANT_BOOL. The wrapper keeps no copy of it, so
        /// every get asks the native object again instead of returning a cached value.
        /// </summary>
        extern bool IUpdateControllerV2.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The getter's [return: MarshalAs(BStr)] turns the native BSTR into a new .NET string and
        /// frees the original. The setter allocates a temporary BSTR for the call and frees it
        /// afterwards, so under COM's [in] rule the native object must copy the text if it needs it
        /// later.
        /// </summary>
        extern string IUpdateControllerV2.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Uses the same string marshalling as ProgramVersion. A null string assigned here reaches
        /// the native object as a null BSTR, which COM by convention treats the same as an empty
        /// string.
        /// </summary>
        extern string IUpdateControllerV2.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A read-write string like the two above. Nothing in the wrapper compares or parses
        /// version text, so any ordering between version strings is decided by the native object.
        /// </summary>
        extern string IUpdateControllerV2.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Get-only, so unlike DBClsPkgVersion the database version cannot be assigned through this
        /// interface; an assignment fails at compile time.
        /// </summary>
        extern string IUpdateControllerV2.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Returns a 64-bit signed integer, while SetDBPublicationDate takes the value as a string.
        /// The wrapper performs no conversion between the two forms, and this code states no unit
        /// or epoch for the number.
        /// </summary>
        extern long IUpdateControllerV2.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-write flag. AutoUpdateDbCls, AutoUpdateSdkCtlr and AutoUpdateInstaller in the V17
        /// block form a set of separate switches, and each get or set is its own property call into
        /// the native object.
        /// </summary>
        extern bool IUpdateControllerV2.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Independent of AutoUpdateDbCls in this wrapper. Setting one does not touch the other,
        /// since each accessor is a distinct native call with no shared managed state.
        /// </summary>
        extern bool IUpdateControllerV2.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike the public declaration, this one carries no DispId. Explicit members are reached
        /// through interface slots, where dispatch identifiers play no part.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV2.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);

        /// <summary>
        /// Public and without a DispId. The answer comes back through an out bool rather than a
        /// return value, so a caller writes HasCheckedForDbUpdate(out bool done) and reads done
        /// only after the call returns without an exception. The value is converted from
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        /// <summary>
        /// The IUpdateControllerV3 block repeats every member of the V2 block in the same order and
        /// adds HasCheckedForDbUpdate as an explicit member. Code written against
        /// IUpdateControllerV3 needs no cast to an older interface for any of those operations, and
        /// converting from the class type to IUpdateControllerV3 is a plain reference conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        /// <summary>
        /// Each versioned interface declares its own UpdatePhase.
        /// ((IUpdateControllerV2)c).UpdatePhase and ((IUpdateControllerV3)c).UpdatePhase are
        /// therefore different slots, but both ask the same native object.
        /// </summary>
        extern _UpdatePhase IUpdateControllerV3.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV3.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV3.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV3.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV3.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV3.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV3.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV3.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV3.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV3.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV3.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV3.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV3.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        /// <summary>
        /// The V3 interface declares HasCheckedForDbUpdate itself. This explicit form serves V3
        /// callers, the public method above serves class-typed callers, and both make the same out
        /// bool call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV3.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        /// <summary>
        /// A public notification with no parameters. It passes no data, so any effect depends only
        /// on the native object's own state at the time of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PowerSuspendNotification();
        
        /// <summary>
        /// Passes one VARIANT_BOOL named for whether PowerSuspendNotification was called earlier.
        /// The wrapper does not track that itself, so the value the native object receives is only
        /// what the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// The IUpdateControllerV4 block extends the V3 set with PowerSuspendNotification,
        /// PowerResumeNotification and the BetaChannelUpdates property. The earlier members come
        /// first and stay in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        /// <summary>
        /// The enum comes back as its raw integer with no check against _UpdatePhase's named
        /// members. A switch over the result therefore needs a default branch for values that no
        /// name covers.
        /// </summary>
        extern _UpdatePhase IUpdateControllerV4.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV4.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV4.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// Every property access is a separate native call. For example,
        /// ((IUpdateControllerV4)c).UpdateCheckInterval += 60 performs a get and then a set, and
        /// nothing holds the value between the two calls.
        /// </summary>
        extern uint IUpdateControllerV4.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV4.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV4.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV4.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV4.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV4.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV4.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV4.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV4.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV4.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        /// <summary>
        /// V4's own slot for the suspend notification. A caller typed as IUpdateControllerV4
        /// reaches the native object through this declaration instead of the public one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV4.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// First appears in the V4 block and has no public counterpart, so the class type alone
        /// cannot read or set it. Cast to IUpdateControllerV4 or to a later interface, each of
        /// which declares it again.
        /// </summary>
        extern bool IUpdateControllerV4.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Public. sessionId is a 32-bit unsigned value passed by value, so a session number held
        /// in an int needs an explicit cast. The wrapper does not check that the session exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReplaceUI([In()] uint sessionId);
        
        /// <summary>
        /// The IUpdateControllerV5 block is the V4 set plus ReplaceUI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV5.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV5.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV5.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV5.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV5.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// When read, the marshaller turns a VARIANT_BOOL of 0 into false and any other value into
        /// true. Code comparing the result needs only the C# bool and never the raw -1.
        /// </summary>
        extern bool IUpdateControllerV5.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV5.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV5.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV5.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV5.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Typed as long, so it can hold the full 64-bit range. Assigning it to an int needs an
        /// explicit cast, and an unchecked cast of any value above 2,147,483,647 wraps around. Keep
        /// the result as long or use a checked conversion.
        /// </summary>
        extern long IUpdateControllerV5.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV5.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV5.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV5.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// V5's slot for ReplaceUI, the only member this block adds to the V4 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV5.ReplaceUI([In()] uint sessionId);
        
        /// <summary>
        /// A public one-way setter. The flag goes in as VARIANT_BOOL, and no matching getter exists
        /// anywhere in the class, so callers that need the last value sent must keep their own
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDORPending([In()] bool vbDorIsPending);
        
        /// <summary>
        /// The IUpdateControllerV6 block is the V5 set plus SetDORPending.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV6.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV6.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV6.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV6.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV6.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV6.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV6.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV6.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV6.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV6.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV6.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV6.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV6.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV6.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV6.SetDORPending([In()] bool vbDorIsPending);
        
        /// <summary>
        /// Public. The marshaller copies the native SAFEARRAY of VT_I4 elements into a new managed
        /// int[] and destroys the native array, so changes to the returned array never reach the
        /// native object. Each element is an ID that GetMessageDetails accepts as msgID, so a
        /// caller iterates the array and calls GetMessageDetails once per entry; an empty array
        /// simply means no calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int[] GetMessageIDList();
        
        /// <summary>
        /// Ten out values describe the message picked by msgID: target_id and cohort_id as int,
        /// four strings as BSTR, display_time, frequency and display_count as uint, and
        /// allow_user_suppression as VARIANT_BOOL. start_date and end_date arrive as text and are
        /// not parsed here, so a caller that wants DateTime values must parse them with a known
        /// format. An ID that GetMessageIDList did not return is still passed straight through, and
        /// any failure surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        /// <summary>
        /// Public. The version string goes in as a temporary BSTR and nothing comes back, so a
        /// rejected value can show up only as an exception raised from the native call's failure
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        /// <summary>
        /// The IUpdateControllerV7 block adds GetMessageIDList, GetMessageDetails and
        /// SetMinimumSupportedComponentPackageVersion to the V6 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV7.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV7.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV7.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV7.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV7.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV7.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV7.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV7.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV7.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV7.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV7.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV7.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV7.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV7.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV7.GetMessageIDList();
        
        /// <summary>
        /// Takes the same ten out parameters in the same order as the public form. The order must
        /// match the native slot exactly, because a call through a method table binds arguments by
        /// position, not by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV7.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        /// <summary>
        /// Public. minAge is a signed 32-bit int, so a negative number can be passed and reaches
        /// the native object unchanged; the wrapper does no range check. The package kind uses the
        /// same _UpdatePackageType as GetUpdateDetails and InstallUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        /// <summary>
        /// The IUpdateControllerV8 block adds the LastDbUpdateTimeStamp property and
        /// SetPackageAging to the V7 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV8.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV8.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV8.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV8.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV8.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV8.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV8.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV8.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV8.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV8.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV8.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV8.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV8.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV8.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV8.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        /// <summary>
        /// A read-only string first seen in the V8 block, with no public counterpart. The timestamp
        /// arrives as text in whatever form the native object produces, so callers that need a date
        /// value must parse it themselves.
        /// </summary>
        extern string IUpdateControllerV8.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV8.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        /// <summary>
        /// Public. The path travels as a BSTR and is not checked here for existence or format, so
        /// any problem with the file can surface only as an exception from the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        /// <summary>
        /// Public extended form of UpdateComplete. Besides the package kind it sends resultCode and
        /// auxCode as signed 32-bit integers. The wrapper gives those codes no meaning and passes
        /// them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        /// <summary>
        /// The IUpdateControllerV9 block adds SideLoadDatabase and UpdateCompleteV2 to the V8 set,
        /// so a V9 caller can report completion through either the plain form or the extended form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV9.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV9.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV9.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// Unsigned arithmetic on this value wraps in an unchecked context. For example, 10u - 20u
        /// gives 4294967286, so compute a new interval in a wider signed type before casting it
        /// back for the setter.
        /// </summary>
        extern uint IUpdateControllerV9.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV9.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV9.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV9.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV9.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV9.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV9.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV9.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV9.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV9.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV9.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV9.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV9.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        /// <summary>
        /// UpdateComplete and UpdateCompleteV2 are both declared on the V9 interface, and calling
        /// one does not disable the other in this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV9.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        /// <summary>
        /// Public and parameterless. EnableGameMode and DisableGameMode form a pair with no return
        /// value and no matching query property in the class, so a caller that needs the current
        /// mode must remember which of the two it called last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableGameMode();
        
        /// <summary>
        /// The wrapper does not stop DisableGameMode from being called without a prior
        /// EnableGameMode; any rule about pairing them is enforced, if at all, by the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableGameMode();
        
        /// <summary>
        /// Public. The result is a BSTR turned into a new .NET string. It is null if the native
        /// object returns a null BSTR, so check it before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetIrisData();
        
        /// <summary>
        /// The IUpdateControllerV10 block adds EnableGameMode, DisableGameMode and GetIrisData to
        /// the V9 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV10.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV10.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV10.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV10.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV10.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV10.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV10.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV10.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV10.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV10.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV10.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV10.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV10.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV10.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV10.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV10.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV10.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV10.GetIrisData();
        
        /// <summary>
        /// The IUpdateControllerV11 block is the V10 set plus the UseStaging property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV11.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV11.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV11.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV11.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV11.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV11.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV11.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV11.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV11.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV11.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV11.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV11.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV11.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV11.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV11.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV11.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV11.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV11.GetIrisData();
        
        /// <summary>
        /// A read-write flag first declared in the V11 block and never as a public member.
        /// Class-typed code must cast to IUpdateControllerV11 or a later interface to use it.
        /// </summary>
        extern bool IUpdateControllerV11.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A public pair with no arguments. ScanStarted and ScanEnded carry no scan identifier, so
        /// nothing in either call says which scan it refers to, and overlapping scans cannot be
        /// told apart through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ScanEnded();
        
        /// <summary>
        /// The IUpdateControllerV12 block adds the Channel property, ScanStarted and ScanEnded to
        /// the V11 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV12.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV12.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV12.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV12.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV12.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV12.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV12.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV12.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV12.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV12.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV12.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV12.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV12.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV12.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV12.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV12.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV12.GetIrisData();
        
        extern bool IUpdateControllerV12.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write string first declared in the V12 block and never public. The getter returns
        /// a newly allocated .NET string on each read, so two reads give separate string objects;
        /// compare them with string equality, not reference equality.
        /// </summary>
        extern string IUpdateControllerV12.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV12.ScanEnded();
        
        /// <summary>
        /// Public. The URL string is the key shared with RemoveIrisFile and DoesIrisFileExist, so
        /// the same text must be passed to all three to refer to the same item. The wrapper does
        /// not normalize URLs, so strings that differ only in case or encoding reach the native
        /// object as different values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        /// <summary>
        /// Takes the same single [In] BSTR as DownloadIrisFile and returns nothing, so the only
        /// failure signal is an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        /// <summary>
        /// Public. It returns its answer directly as a bool converted from VARIANT_BOOL, unlike
        /// HasCheckedForDbUpdate, which returns through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        /// <summary>
        /// The IUpdateControllerV13 block adds DownloadIrisFile, RemoveIrisFile and
        /// DoesIrisFileExist to the V12 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV13.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV13.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV13.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV13.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV13.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV13.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV13.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV13.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV13.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV13.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV13.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV13.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV13.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV13.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV13.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV13.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV13.GetIrisData();
        
        extern bool IUpdateControllerV13.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV13.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.ScanEnded();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV13.RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IUpdateControllerV13.DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        /// <summary>
        /// The IUpdateControllerV14 block is the V13 set plus the BetaDbUpdates property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV14.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV14.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV14.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV14.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV14.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV14.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV14.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV14.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV14.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV14.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV14.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV14.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV14.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV14.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV14.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV14.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV14.GetIrisData();
        
        extern bool IUpdateControllerV14.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV14.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.ScanEnded();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV14.RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IUpdateControllerV14.DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        /// <summary>
        /// A read-write flag first declared in the V14 block and never public. It is a separate
        /// property from BetaChannelUpdates, and setting one changes nothing about the other in
        /// this wrapper.
        /// </summary>
        extern bool IUpdateControllerV14.BetaDbUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The IUpdateControllerV15 block is the V14 set plus the LegacyDBMode property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV15.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV15.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV15.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV15.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV15.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV15.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV15.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV15.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV15.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV15.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV15.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV15.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV15.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV15.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV15.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV15.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV15.GetIrisData();
        
        extern bool IUpdateControllerV15.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV15.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.ScanEnded();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV15.RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IUpdateControllerV15.DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        extern bool IUpdateControllerV15.BetaDbUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag first declared in the V15 block. Like the other properties added after
        /// V2, it has no public form, so it is reached only through IUpdateControllerV15 or a later
        /// interface.
        /// </summary>
        extern bool IUpdateControllerV15.LegacyDBMode {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Public. The first three flags are the same as Update's, and the fourth is bypassMetering
        /// where Update has autoApply. pStatus is filled as in Update and is meaningful only after
        /// a successful return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckForUpdatesV2([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool bypassMetering, out uint pStatus);
        
        /// <summary>
        /// The IUpdateControllerV16 block is the V15 set plus CheckForUpdatesV2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV16.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV16.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV16.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV16.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV16.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV16.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV16.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV16.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV16.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV16.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV16.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV16.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV16.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV16.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV16.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV16.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV16.GetIrisData();
        
        extern bool IUpdateControllerV16.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV16.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.ScanEnded();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IUpdateControllerV16.DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        extern bool IUpdateControllerV16.BetaDbUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV16.LegacyDBMode {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// V16's slot for CheckForUpdatesV2. Because Update is declared on the same interface, a
        /// V16 caller chooses per call whether the fourth flag is autoApply or bypassMetering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV16.CheckForUpdatesV2([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool bypassMetering, out uint pStatus);
        
        /// <summary>
        /// The IUpdateControllerV17 block is the V16 set plus the AutoUpdateInstaller property. It
        /// is the widest interface the class implements, so code that casts to IUpdateControllerV17
        /// reaches every method and property declared in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.Start([In()] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In()] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In()] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In()] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In()] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.Update([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool autoApply, out uint pStatus);

        extern _UpdatePhase IUpdateControllerV17.UpdatePhase {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        extern bool IUpdateControllerV17.IsInstallerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV17.IsSdkControllerUpdatePending {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.GetUpdateDetails([In()] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.InstallUpdate([In()] _UpdatePackageType updatePkgType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.PrepareUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.FinishUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.UpdateComplete([In()] _UpdatePackageType updatePkgType);
        
        extern uint IUpdateControllerV17.UpdateCheckInterval {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern uint IUpdateControllerV17.MaxIncrementalDBUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV17.ForceFullDBUpdate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV17.ProgramVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV17.ControllersVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV17.DBClsPkgVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        extern string IUpdateControllerV17.DBVersion {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        extern long IUpdateControllerV17.DBPublicationDate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        extern bool IUpdateControllerV17.AutoUpdateDbCls {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV17.AutoUpdateSdkCtlr {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.SetDBPublicationDate([In()] [MarshalAs(UnmanagedType.BStr)] string pubDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.PowerSuspendNotification();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.PowerResumeNotification([In()] bool wasPowerSuspendCalled);
        
        extern bool IUpdateControllerV17.BetaChannelUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.ReplaceUI([In()] uint sessionId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.SetDORPending([In()] bool vbDorIsPending);
        
        [return: MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int[] IUpdateControllerV17.GetMessageIDList();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.GetMessageDetails([In()] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.SetMinimumSupportedComponentPackageVersion([In()] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
        
        extern string IUpdateControllerV17.LastDbUpdateTimeStamp {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.SetPackageAging([In()] _UpdatePackageType pkgType, [In()] int minAge);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.SideLoadDatabase([In()] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.UpdateCompleteV2([In()] _UpdatePackageType updatePkgType, [In()] int resultCode, [In()] int auxCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.EnableGameMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.DisableGameMode();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string IUpdateControllerV17.GetIrisData();
        
        extern bool IUpdateControllerV17.UseStaging {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern string IUpdateControllerV17.Channel {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.ScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.ScanEnded();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.DownloadIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.RemoveIrisFile([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IUpdateControllerV17.DoesIrisFileExist([In()] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);
        
        extern bool IUpdateControllerV17.BetaDbUpdates {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        extern bool IUpdateControllerV17.LegacyDBMode {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IUpdateControllerV17.CheckForUpdatesV2([In()] bool chkInstaller, [In()] bool chkSdkCtlr, [In()] bool chkDbClsEng, [In()] bool bypassMetering, out uint pStatus);

        /// <summary>
        /// Declared only in the V17 block, so it is the one member that requires a cast to
        /// IUpdateControllerV17. It completes the group with AutoUpdateDbCls and AutoUpdateSdkCtlr,
        /// and each of the three is a separate native call.
        /// </summary>
        extern bool IUpdateControllerV17.AutoUpdateInstaller {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
    
        // The events of the class's connection points.
        public virtual extern event _IUpdateControllerEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        /// <summary>
        /// Each event is extern and handled by the runtime's COM event support. Adding a handler
        /// subscribes to the connection point of the source interface that declares the callback,
        /// and removing the handler unsubscribes. The parameters a handler receives are fixed by
        /// the named delegate type, not by anything in this class.
        /// </summary>
        public virtual extern event _IUpdateControllerEvents_UpdateProgressEventHandler UpdateProgress;
        public virtual extern event _IUpdateControllerEvents_ControllerStateEventHandler ControllerState;
        public virtual extern event _IUpdateControllerEvents_UpdateAvailableEventHandler UpdateAvailable;
        public virtual extern event _IUpdateControllerEvents_UpdateDownloadedEventHandler UpdateDownloaded;
        /// <summary>
        /// The six events from ConfigurationChanged to UpdateApplied all use handler types from
        /// _IUpdateControllerEvents, the first source interface named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event _IUpdateControllerEvents_UpdateAppliedEventHandler UpdateApplied;
        /// <summary>
        /// ShutdownUI and RestartUI use handler types from _IUpdateControllerEventsV2, the second
        /// name in ComSourceInterfaces. They fire only when the native object raises callbacks
        /// through that interface.
        /// </summary>
        public virtual extern event _IUpdateControllerEventsV2_ShutdownUIEventHandler ShutdownUI;
        public virtual extern event _IUpdateControllerEventsV2_RestartUIEventHandler RestartUI;
    }
}
