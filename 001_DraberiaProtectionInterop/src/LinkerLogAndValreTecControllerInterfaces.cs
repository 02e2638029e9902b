/*
 * Declares managed views of COM interfaces so managed code can call native components for trace
 * linking, logging and controller start and stop, and can receive calls back from them. Every
 * interface is ComImport and has no managed bodies, so the runtime routes each call through an
 * interop stub that marshals strings as BSTR and interface arguments as COM interface pointers.
 * ILinker and ILinkerEventHandler derive only from IUnknown, so their methods are reached solely
 * by vtable slot; the rest are dual interfaces that also expose each member by DispId. A log entry
 * can travel either as an ILogEntry object, which GetEmptyEntry returns and AddEntry accepts, or
 * as the same eleven values flattened into the parameters of AddEntry2.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members map to vtable slots after the three IUnknown methods in the order declared, so
    /// reordering, inserting or removing a member here shifts every later slot and sends calls to
    /// the wrong native method.
    /// </summary>
    [Guid("FA6C70E7-6A6D-4F4A-99BF-C8B375CB7E0C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation), ComImport]
    public interface ILinker
    {
        /// <summary>
        /// Detection results go in as one BSTR and come back as another; the marshaler turns the
        /// returned BSTR into a managed string and frees the native copy, so the caller gets an
        /// ordinary string and has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FindLinkedTraces([In] int callID, [MarshalAs(UnmanagedType.BStr), In] string pDetectionResultsContents, [MarshalAs(UnmanagedType.BStr)] out string ppUpdatedDetectionResultsContents);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop([In] int timeoutMs);
        /// <summary>
        /// The handler is marshaled as an interface pointer; a managed implementation crosses as a
        /// COM callable wrapper that native code can hold and call back through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLinkerEventHandler([MarshalAs(UnmanagedType.Interface), In] ILinkerEventHandler pEventHandler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearLinkerEventHandler();
    }

    /// <summary>
    /// Also IUnknown-only, so a managed class that implements it is called by vtable position, and
    /// the declaration order of its two methods has to match the native definition.
    /// </summary>
    [Guid("59E42E77-5F19-4602-A559-3FFA9EE51202"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation), ComImport]
    public interface ILinkerEventHandler
    {
        /// <summary>
        /// Each invocation delivers a threat, rule, object, process and pair of trace identifiers
        /// together with callID, the same integer type FindLinkedTraces receives.
        /// isGeneratedByAction has no MarshalAs, so it uses the default bool marshaling for COM
        /// interop, a two-byte VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TraceLinkedCallback([In] int callID, [In] int ThreatId, [MarshalAs(UnmanagedType.BStr), In] string pThreatName, [In] int RuleId, [MarshalAs(UnmanagedType.BStr), In] string pObjectPath, [In] _CCObjectType ObjectType, [In] int processID, [MarshalAs(UnmanagedType.BStr), In] string pTraceID, [MarshalAs(UnmanagedType.BStr), In] string pParentTraceID, [In] _CCLinkType linkType, bool isGeneratedByAction);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LinkingComplete([In] int callID);
    }

    /// <summary>
    /// No InterfaceType attribute is given, so the default dual layout applies: callers can bind by
    /// vtable slot after the seven IUnknown and IDispatch methods, or late-bind by the DispIds
    /// below.
    /// </summary>
    [Guid("8C842243-BDAD-4A93-B282-93E3FCBC1CA4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ILogController
    {
        /// <summary>
        /// GetEmptyEntry returns an object of the type accepted here, so an entry can be fetched,
        /// filled through its setters and handed back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void AddEntry([MarshalAs(UnmanagedType.Interface), In] ILogEntry pLogEntry);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILogEntry GetEmptyEntry();
        /// <summary>
        /// Flattened form of AddEntry: the parameters follow the ILogEntry properties one for one
        /// and in the same order, so no entry object has to be created or marshaled. DateTime
        /// crosses as an OLE Automation DATE.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddEntry2([In] DateTime DateTime, [In] short milliseconds, [In] long TickCount, [In] int ProcessId, [In] int ThreadId, [MarshalAs(UnmanagedType.BStr), In] string pFunctionName, [MarshalAs(UnmanagedType.BStr), In] string pFileName, [In] int LineNumber, [In] _LogLevel LogLevel, [MarshalAs(UnmanagedType.BStr), In] string pContextTag, [MarshalAs(UnmanagedType.BStr), In] string pMsg);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pDataPath, [MarshalAs(UnmanagedType.BStr), In] string pFilePath, [In] int maxFileSize, [In] int maxNumBackups);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop([In] int timeoutMs);
        /// <summary>
        /// Late-bound callers reach this member by DispId 8, not by position, so the number has to
        /// stay as the native type library defines it whatever the declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void ChangeLogFilePath([MarshalAs(UnmanagedType.BStr), In] string pNewLogFilePath);
    }

    /// <summary>
    /// Its one method receives each entry as an ILogEntry interface pointer, the same type AddEntry
    /// accepts, so a receiver reads fields through the property getters, each a separate COM call.
    /// </summary>
    [Guid("40D6E119-3897-41B3-AC5D-5FE6F088C97B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ILogControllerEntryEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void ProcessEntry([MarshalAs(UnmanagedType.Interface), In] ILogEntry pLogEntry);
    }

    [Guid("DE35F2CA-6335-49BA-8E86-F6E246CFCEA6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ILogControllerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void MaxLogLevelChanged([In] _LogLevel LogLevel);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogFilePathChanged([MarshalAs(UnmanagedType.BStr), In] string pNewLogFilePath);
    }

    /// <summary>
    /// Each property contributes a getter and then a setter, both occupying vtable slots in that
    /// order, so the eleven properties yield twenty-two slots after IDispatch; the get and set of
    /// one property share a DispId and are told apart by the dispatch invoke kind.
    /// </summary>
    [Guid("106E3995-72F9-458A-A317-9AFF9E45A1F0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ILogEntry
    {
        [DispId(1)]
        DateTime DateTime { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(2)]
        short Millisecond { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// A 64-bit long, matching the long TickCount parameter of AddEntry2.
        /// </summary>
        [DispId(3)]
        long TickCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] set; }
        [DispId(4)]
        int ProcessId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [param: In] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(5)]
        int ThreadId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [param: In] [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// String properties marshal as BSTR both ways: the getter's returned BSTR is converted to
        /// a managed string and freed, and the setter passes a BSTR the marshaler builds from the
        /// managed string.
        /// </summary>
        [DispId(6)]
        string FunctionName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(7)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(8)]
        int LineNumber { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(9)]
        _LogLevel LogLevel { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(10)]
        string ContextTag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(11)]
        string Message { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(11)] get; [param: MarshalAs(UnmanagedType.BStr), In] [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// Dual like the log interfaces; DispIds 1, 2, 15 and 16 are bound by number, so late-bound
    /// callers do not depend on declaration order while vtable callers do.
    /// </summary>
    [Guid("31A02CB9-6064-4A3B-BCB4-A329528D4648"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IValreTecController
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start([MarshalAs(UnmanagedType.BStr), In] string pCoreFolderPath, [MarshalAs(UnmanagedType.BStr), In] string pDefsFolderPath);
        /// <summary>
        /// The bool parameter has no MarshalAs and so defaults to VARIANT_BOOL in COM interop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop([In] bool isShuttingDown);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        void FinishUpdate();
    }

    /// <summary>
    /// Controller notifications are split across this interface and three more, each with its own
    /// GUID and DispIds starting again at 1; DispIds only need to be unique within one interface,
    /// so the repeats do not clash.
    /// </summary>
    [Guid("AB30855D-36DF-41BD-9EEE-03BA7E8E70B7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IValreTecControllerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void ServiceStopping();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void LogLevelChanged(_SCLogLevel level);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogFileChanged([MarshalAs(UnmanagedType.BStr)] string logFile);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DelayedStartChanged(bool enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void DelayIntervalChanged(int interval);
    }

    /// <summary>
    /// Being a distinct interface, implementing it leaves the layout of IValreTecControllerEvents
    /// unchanged, and an object can implement any subset of the four event interfaces.
    /// </summary>
    [Guid("BFC6C7E6-8475-4F9B-AC56-AD22BECF91C4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IValreTecControllerEventsV2
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UIComponentsUpdated();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void ShutdownUI();
    }

    /// <summary>
    /// Both members take a single bool, marshaled by default as VARIANT_BOOL.
    /// </summary>
    [Guid("7995CBA9-83E0-4F28-A50B-DFDE85EBCCD1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IValreTecControllerEventsV3
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SystemPowerIdleChanged(bool isIdle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SystemPowerSourceChanged(bool isPluggedIn);
    }

    /// <summary>
    /// Holds a single member, so its vtable has one slot after the seven IUnknown and IDispatch
    /// methods.
    /// </summary>
    [Guid("A0B9A582-5C93-41EF-A196-75B1DE8D4A8A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IValreTecControllerEventsV4
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SystemServerIdleChanged(bool isIdle);
    }
}
