// Event delegates, source interfaces and event interfaces of the service's connection points,
// written from the sink helpers and event providers that use them.
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Mirrors _IAEControllerEvents.StateChanged parameter for parameter. The sink turns that
    /// dispatch call into a call to this delegate, so a change to either signature has to be made
    /// to both. newState is a plain int, not an enum, so any translation of its value into a named
    /// state is up to the handler.
    /// </summary>
    public delegate void _IAEControllerEvents_StateChangedEventHandler(int newState);

    /// <summary>
    /// _AeOptionName travels as its underlying integer. IDispatch::Invoke stores arguments in
    /// reverse order, so for this call rgvarg[0] holds optionStatus and rgvarg[1] holds
    /// optionChanged. The runtime restores declaration order before it calls the sink method and,
    /// through it, this delegate.
    /// </summary>
    public delegate void _IAEControllerEvents_OptionChangedEventHandler(_AeOptionName optionChanged, int optionStatus);

    /// <summary>
    /// appPath arrives as a BSTR. A null BSTR reaches the handler as a null string rather than an
    /// empty one, so a handler that dereferences appPath must allow for that.
    /// </summary>
    public delegate void _IAEControllerEvents_AppInjectedNotificationEventHandler(string appPath);

    /// <summary>
    /// All five parameters are strings, so the compiler cannot catch a reordering. If app, module,
    /// details, CVE and mitre are swapped here but not in the interface method, or the reverse,
    /// values land in the wrong arguments without any error.
    /// </summary>
    public delegate void _IAEControllerEvents_ExploitBlockNotificationEventHandler(string app, string module, string details, string CVE, string mitre);

    /// <summary>
    /// creationTime and modificationTime are declared as strings, not DateTime. They arrive as
    /// text, and any parsing or time-zone handling falls to the handler.
    /// </summary>
    public delegate void _IAEControllerEvents_ExclusionNotificationEventHandler(_AeExclusionEventType eventType, string module, string creationTime, string modificationTime);

    /// <summary>
    /// Same layout as the exclusion delegate above but with a different enum type for eventType.
    /// The two delegate types are distinct, so an instance of one cannot be assigned to the other,
    /// although the same method can back both if its first parameter is adjusted.
    /// </summary>
    public delegate void _IAEControllerEvents_ExploitListNotificationEventHandler(_AeExploitListEventType eventType, string module, string creationTime, string modificationTime);

    /// <summary>
    /// Pairs an event-type enum with one path string, in the same order as DispId 7 of
    /// _IAEControllerEvents.
    /// </summary>
    public delegate void _IAEControllerEvents_ProtectedAppNotificationEventHandler(_AeProtectedAppEventType eventType, string appPath);

    /// <summary>
    /// Count is declared ulong, so the handler receives the full unsigned 64-bit range. A value
    /// such as 3,000,000,000 fits here but would not fit in an int.
    /// </summary>
    public delegate void _IAEControllerEvents_BlockCountNofiticationEventHandler(ulong Count);

    /// <summary>
    /// Two string arguments, appPath first and strQuarantineFolder second. They are the only
    /// arguments of DispId 9, and both arrive as BSTRs.
    /// </summary>
    public delegate void _IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler(string appPath, string strQuarantineFolder);

    /// <summary>
    /// The Guid is the IID of this source interface, and InterfaceIsIDispatch makes it a
    /// dispinterface. The service reaches a connected sink only through IDispatch::Invoke, with a
    /// DispId and packed arguments, never through vtable slots. FDispatchable records in the type
    /// library that the interface derives from IDispatch.
    /// </summary>
    [ComImport, Guid("5CE94D34-A1E4-4FA8-BEDC-6A32683B85F5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAEControllerEvents
    {
        /// <summary>
        /// The DispId, not the member's position or name, selects the method when the service fires
        /// an event. Members can be reordered or renamed in C#, but each DispId has to stay as
        /// declared or calls reach the wrong method.
        /// </summary>
        [DispId(1)]
        void StateChanged(int newState);
        /// <summary>
        /// Invoke with DispId 2 and two arguments lands here. If the argument count or types do not
        /// match this signature, the call fails at the dispatch layer before any managed handler
        /// runs.
        /// </summary>
        [DispId(2)]
        void OptionChanged(_AeOptionName optionChanged, int optionStatus);
        [DispId(3)]
        void AppInjectedNotification(string appPath);
        /// <summary>
        /// A DispId 4 call carries five BSTR arguments and is routed to this method, which the sink
        /// forwards to the delegate of the same shape.
        /// </summary>
        [DispId(4)]
        void ExploitBlockNotification(string app, string module, string details, string CVE, string mitre);
        [DispId(5)]
        void ExclusionNotification(_AeExclusionEventType eventType, string module, string creationTime, string modificationTime);
        [DispId(6)]
        void ExploitListNotification(_AeExploitListEventType eventType, string module, string creationTime, string modificationTime);
        [DispId(7)]
        void ProtectedAppNotification(_AeProtectedAppEventType eventType, string appPath);
        /// <summary>
        /// DispId 8 carries one unsigned 64-bit value. Declaring it ulong keeps large counts intact
        /// where an int parameter would not hold them.
        /// </summary>
        [DispId(8)]
        void BlockCountNofitication(ulong Count);
        /// <summary>
        /// DispId 9 is the last member of this dispinterface. A new notification needs a new
        /// DispId, because reusing an existing number would send the new call into an old method.
        /// </summary>
        [DispId(9)]
        void DoCollectBrowserCacheFiles(string appPath, string strQuarantineFolder);
    }

    /// <summary>
    /// ComEventInterface names both the source dispinterface and the provider type that implements
    /// adding and removing handlers for these events. ComVisible(false) keeps this managed-only
    /// interface from being exported to COM, and FHidden marks it hidden in type library browsers.
    /// </summary>
    [ComEventInterface(typeof(_IAEControllerEvents), typeof(_IAEControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAEControllerEvents_Event
    {
        /// <summary>
        /// Each event has the same name as a method of _IAEControllerEvents and uses the delegate
        /// whose signature mirrors that method. Nine events match nine DispIds.
        /// </summary>
        event _IAEControllerEvents_StateChangedEventHandler StateChanged;
        event _IAEControllerEvents_OptionChangedEventHandler OptionChanged;
        event _IAEControllerEvents_AppInjectedNotificationEventHandler AppInjectedNotification;
        event _IAEControllerEvents_ExploitBlockNotificationEventHandler ExploitBlockNotification;
        event _IAEControllerEvents_ExclusionNotificationEventHandler ExclusionNotification;
        event _IAEControllerEvents_ExploitListNotificationEventHandler ExploitListNotification;
        event _IAEControllerEvents_ProtectedAppNotificationEventHandler ProtectedAppNotification;
        event _IAEControllerEvents_BlockCountNofiticationEventHandler BlockCountNofitication;
        event _IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler DoCollectBrowserCacheFiles;
    }

    /// <summary>
    /// Handler for the one method of the V2 source interface. Status is a plain int, so
    /// interpreting its values is left to the subscriber.
    /// </summary>
    public delegate void _IAEControllerEventsV2_StatusChangedEventHandler(int Status);

    /// <summary>
    /// Each versioned interface has its own IID, so it is a separate connection point, and a client
    /// can connect to it independently of _IAEControllerEvents. Its DispIds start again at 1:
    /// DispId 1 here means StatusChanged, while DispId 1 on the first interface means StateChanged.
    /// </summary>
    [ComImport, Guid("995A8F3B-6B5F-4773-898A-862D50142B4C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAEControllerEventsV2
    {
        /// <summary>
        /// DispId 1 within this IID only, as explained for the interface.
        /// </summary>
        [DispId(1)]
        void StatusChanged(int Status);
    }

    [ComEventInterface(typeof(_IAEControllerEventsV2), typeof(_IAEControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAEControllerEventsV2_Event
    {
        event _IAEControllerEventsV2_StatusChangedEventHandler StatusChanged;
    }

    /// <summary>
    /// Six string arguments in a fixed order: bstrGuid, bstrCategory, bstrSubcategory, bstrAppPath,
    /// bstrModPath, bstrCommandLine. Since every argument is a string, a misordering goes unnoticed
    /// by the compiler and shows up only as wrong data in the handler.
    /// </summary>
    public delegate void _IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine);

    /// <summary>
    /// A separate dispinterface with its own IID. ExploitBlockNotificationV2 is delivered only to
    /// sinks connected to this interface, not to sinks of _IAEControllerEvents.
    /// </summary>
    [ComImport, Guid("E1BA0B73-14BD-4C9D-98CA-99355BD4EB24"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAEControllerEventsV3
    {
        [DispId(1)]
        void ExploitBlockNotificationV2(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine);
    }

    [ComEventInterface(typeof(_IAEControllerEventsV3), typeof(_IAEControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAEControllerEventsV3_Event
    {
        event _IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler ExploitBlockNotificationV2;
    }

    /// <summary>
    /// Same six strings as the V3 delegate, with bstrMetadata appended as a seventh. With seven
    /// arguments the reversed dispatch order puts bstrMetadata at rgvarg[0] and bstrGuid at
    /// rgvarg[6].
    /// </summary>
    public delegate void _IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine, string bstrMetadata);

    /// <summary>
    /// Its own IID again. ExploitBlockNotificationV3 arrives only on sinks connected to this
    /// interface.
    /// </summary>
    [ComImport, Guid("1917B432-C1CE-4A96-A08E-A270E00E5B23"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAEControllerEventsV4
    {
        [DispId(1)]
        void ExploitBlockNotificationV3(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine, string bstrMetadata);
    }

    [ComEventInterface(typeof(_IAEControllerEventsV4), typeof(_IAEControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAEControllerEventsV4_Event
    {
        event _IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler ExploitBlockNotificationV3;
    }

    /// <summary>
    /// Takes no arguments, so the firing Invoke call passes an argument count of zero and the
    /// handler learns only that the event occurred.
    /// </summary>
    public delegate void _IAEControllerEventsV5_StartupCompleteEventHandler();

    /// <summary>
    /// Single-member dispinterface. Its StartupComplete shares a name with
    /// _ICleanControllerEvents.StartupComplete, but the two live under different IIDs and delegate
    /// types, so a sink connected to one never receives the other.
    /// </summary>
    [ComImport, Guid("698A4513-65F0-46A3-9633-220A6E4D1D07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAEControllerEventsV5
    {
        [DispId(1)]
        void StartupComplete();
    }

    [ComEventInterface(typeof(_IAEControllerEventsV5), typeof(_IAEControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAEControllerEventsV5_Event
    {
        event _IAEControllerEventsV5_StartupCompleteEventHandler StartupComplete;
    }

    /// <summary>
    /// The state arrives as the integer value of _ArwState, and the marshaler casts it to the enum
    /// without checking. A value the enum does not name still reaches the handler.
    /// </summary>
    public delegate void _IArwControllerEvents_StateChangedCallbackEventHandler(_ArwState State);

    /// <summary>
    /// itemName comes before itemPath. Both are strings, so their order is enforced only by keeping
    /// this delegate and DispId 2 of _IArwControllerEvents in step.
    /// </summary>
    public delegate void _IArwControllerEvents_ThreatDetectedCallbackEventHandler(string itemName, string itemPath);

    /// <summary>
    /// Mixes two enums and two strings in the order exType, exName, itemType, itemData. The enums
    /// arrive as integers and are cast to their types without range checking.
    /// </summary>
    public delegate void _IArwControllerEvents_ExclusionsUpdatedEventHandler(_ArwExclusionEventType exType, string exName, _ArwExclusionType itemType, string itemData);

    /// <summary>
    /// cnt is a 32-bit signed count taken as it arrives, with no clamping here.
    /// </summary>
    public delegate void _IArwControllerEvents_DetectionCountCallbackEventHandler(int cnt);

    /// <summary>
    /// Dispinterface for four callbacks numbered 1 to 4. The sink receives them only through
    /// IDispatch::Invoke, so the DispIds below are the contract with the service.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEvents
    {
        [DispId(1)]
        void StateChangedCallback(_ArwState State);
        [DispId(2)]
        void ThreatDetectedCallback(string itemName, string itemPath);
        /// <summary>
        /// DispId 3 takes four arguments. In reversed dispatch order itemData is rgvarg[0] and
        /// exType is rgvarg[3].
        /// </summary>
        [DispId(3)]
        void ExclusionsUpdated(_ArwExclusionEventType exType, string exName, _ArwExclusionType itemType, string itemData);
        [DispId(4)]
        void DetectionCountCallback(int cnt);
    }

    /// <summary>
    /// Four events, one for each DispId of _IArwControllerEvents, each typed with the matching
    /// delegate above.
    /// </summary>
    [ComEventInterface(typeof(_IArwControllerEvents), typeof(_IArwControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEvents_Event
    {
        event _IArwControllerEvents_StateChangedCallbackEventHandler StateChangedCallback;
        event _IArwControllerEvents_ThreatDetectedCallbackEventHandler ThreatDetectedCallback;
        event _IArwControllerEvents_ExclusionsUpdatedEventHandler ExclusionsUpdated;
        event _IArwControllerEvents_DetectionCountCallbackEventHandler DetectionCountCallback;
    }

    /// <summary>
    /// Has the same parameters as the ThreatDetectedCallback delegate but is a distinct delegate
    /// type. A single method can back both, but an instance of one cannot be stored where the other
    /// is expected.
    /// </summary>
    public delegate void _IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler(string itemName, string itemPath);

    /// <summary>
    /// One-member dispinterface. ThreatDetectedCallbackEx is fired through this interface alone,
    /// with DispId 1.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV2
    {
        [DispId(1)]
        void ThreatDetectedCallbackEx(string itemName, string itemPath);
    }

    [ComEventInterface(typeof(_IArwControllerEventsV2), typeof(_IArwControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV2_Event
    {
        event _IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler ThreatDetectedCallbackEx;
    }

    /// <summary>
    /// _ArwStatus arrives as the enum's underlying integer and is cast without validation.
    /// </summary>
    public delegate void _IArwControllerEventsV3_StatusChangedCallbackEventHandler(_ArwStatus Status);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV3
    {
        [DispId(1)]
        void StatusChangedCallback(_ArwStatus Status);
    }

    [ComEventInterface(typeof(_IArwControllerEventsV3), typeof(_IArwControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV3_Event
    {
        event _IArwControllerEventsV3_StatusChangedCallbackEventHandler StatusChangedCallback;
    }

    /// <summary>
    /// Adds itemSHA1 as a third string after itemName and itemPath. It shares its layout with the
    /// next delegate.
    /// </summary>
    public delegate void _IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler(string itemName, string itemPath, string itemSHA1);

    /// <summary>
    /// Same signature as ThreatDetectedCallbackV2. Only DispId 2 versus DispId 1 on
    /// _IArwControllerEventsV4 decides which of the two handlers runs.
    /// </summary>
    public delegate void _IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler(string itemName, string itemPath, string itemSHA1);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV4
    {
        /// <summary>
        /// DispId 1 and DispId 2 below take identical argument lists, so swapping the two numbers
        /// would silently route each call to the other handler.
        /// </summary>
        [DispId(1)]
        void ThreatDetectedCallbackV2(string itemName, string itemPath, string itemSHA1);
        [DispId(2)]
        void ThreatDetectedCallbackExV2(string itemName, string itemPath, string itemSHA1);
    }

    [ComEventInterface(typeof(_IArwControllerEventsV4), typeof(_IArwControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV4_Event
    {
        event _IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler ThreatDetectedCallbackV2;
        event _IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler ThreatDetectedCallbackExV2;
    }

    /// <summary>
    /// enabled is an Automation boolean, where VARIANT_TRUE is -1 and VARIANT_FALSE is 0. The
    /// marshaler turns it into true or false before the handler sees it.
    /// </summary>
    public delegate void _IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler(_ARWFeature Feature, bool enabled);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV5
    {
        [DispId(1)]
        void ARWFeatureEnabledChanged(_ARWFeature Feature, bool enabled);
    }

    [ComEventInterface(typeof(_IArwControllerEventsV5), typeof(_IArwControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV5_Event
    {
        event _IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler ARWFeatureEnabledChanged;
    }

    /// <summary>
    /// Takes _ArwStatusV2, a separate enum from _ArwStatus, so a handler written for the V3 status
    /// callback does not fit this delegate.
    /// </summary>
    public delegate void _IArwControllerEventsV6_StatusChangedCallbackV2EventHandler(_ArwStatusV2 arwStatusV2);

    /// <summary>
    /// Carries _ArwStateV2. DispId 2 on _IArwControllerEventsV6 delivers it, and DispId 1 carries
    /// the status variant.
    /// </summary>
    public delegate void _IArwControllerEventsV6_StateChangedCallbackV2EventHandler(_ArwStateV2 arwStateV2);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV6
    {
        [DispId(1)]
        void StatusChangedCallbackV2(_ArwStatusV2 arwStatusV2);
        [DispId(2)]
        void StateChangedCallbackV2(_ArwStateV2 arwStateV2);
    }

    [ComEventInterface(typeof(_IArwControllerEventsV6), typeof(_IArwControllerEventsV6_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV6_Event
    {
        event _IArwControllerEventsV6_StatusChangedCallbackV2EventHandler StatusChangedCallbackV2;
        event _IArwControllerEventsV6_StateChangedCallbackV2EventHandler StateChangedCallbackV2;
    }

    /// <summary>
    /// Parameterless notification. A subscriber learns only that something changed and has to query
    /// for details elsewhere.
    /// </summary>
    public delegate void _IArwControllerEventsV7_CanaryFilesChangedEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IArwControllerEventsV7
    {
        [DispId(1)]
        void CanaryFilesChanged();
    }

    [ComEventInterface(typeof(_IArwControllerEventsV7), typeof(_IArwControllerEventsV7_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IArwControllerEventsV7_Event
    {
        event _IArwControllerEventsV7_CanaryFilesChangedEventHandler CanaryFilesChanged;
    }

    /// <summary>
    /// Eight arguments. The last three are all int and must stay in the order ThreatsInHistory,
    /// ItemsInQuarantine, ThreatsInHistoryNotResolved, because the types alone would not reveal a
    /// swap.
    /// </summary>
    public delegate void _ICleanControllerEvents_CleanStateChangedEventHandler(_ClientType ClientType, string user, string sid, string device, _CleanState state, int ThreatsInHistory, int ItemsInQuarantine, int ThreatsInHistoryNotResolved);

    /// <summary>
    /// Thirteen arguments. In reversed dispatch order linktype is rgvarg[0] and ClientType is
    /// rgvarg[12]. cuartid is a signed 32-bit int, and result and linktype arrive as enum integers.
    /// </summary>
    public delegate void _ICleanControllerEvents_QuarantineItemAddedEventHandler(_ClientType ClientType, string user, string sid, string device, string id, string path, _CCObjectType detecttype, int cuartid, string ruleid, string threatname, _QuarantineResult result, string AccountName, _CCLinkType linktype);

    /// <summary>
    /// Five arguments: the client type, then four strings (user, sid, device, AccountName). The
    /// string order has to match DispId 3 exactly.
    /// </summary>
    public delegate void _ICleanControllerEvents_QuarantineItemRemovedEventHandler(_ClientType ClientType, string user, string sid, string device, string AccountName);

    /// <summary>
    /// Parameterless startup notice for the clean controller. It has its own delegate type,
    /// distinct from the AE controller's StartupComplete delegate.
    /// </summary>
    public delegate void _ICleanControllerEvents_StartupCompleteEventHandler();

    /// <summary>
    /// LogTime is a DateTime and arrives as an OLE Automation date, converted as
    /// DateTime.FromOADate would, with DateTimeKind.Unspecified. The removal delegate below passes
    /// LogTime as a string, so a handler matching removed entries to added ones has to convert
    /// between the two forms.
    /// </summary>
    public delegate void _ICleanControllerEvents_HistoryLogAddedEventHandler(_CCHistoryLogType LogType, DateTime LogTime, string LogDetection, string LogDescription);

    /// <summary>
    /// Both values are text here, including LogTime, unlike the DateTime of HistoryLogAdded.
    /// </summary>
    public delegate void _ICleanControllerEvents_HistoryLogRemovedEventHandler(string LogTime, string LogDetection);

    /// <summary>
    /// Last member of the first clean-controller interface: client type, three identity strings,
    /// then threatname.
    /// </summary>
    public delegate void _ICleanControllerEvents_ItemRemediatedEventHandler(_ClientType ClientType, string user, string sid, string device, string threatname);

    /// <summary>
    /// Seven-member dispinterface with its own IID. DispIds 1 to 7 bind the service's calls to the
    /// methods below.
    /// </summary>
    [ComImport, Guid("F12E228B-821D-4093-B2E0-7F3E169A925A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEvents
    {
        [DispId(1)]
        void CleanStateChanged(_ClientType ClientType, string user, string sid, string device, _CleanState state, int ThreatsInHistory, int ItemsInQuarantine, int ThreatsInHistoryNotResolved);
        [DispId(2)]
        void QuarantineItemAdded(_ClientType ClientType, string user, string sid, string device, string id, string path, _CCObjectType detecttype, int cuartid, string ruleid, string threatname, _QuarantineResult result, string AccountName, _CCLinkType linktype);
        [DispId(3)]
        void QuarantineItemRemoved(_ClientType ClientType, string user, string sid, string device, string AccountName);
        [DispId(4)]
        void StartupComplete();
        /// <summary>
        /// DispId 5 is the only method here with a date argument, so it is the only one where an
        /// Automation date conversion takes place.
        /// </summary>
        [DispId(5)]
        void HistoryLogAdded(_CCHistoryLogType LogType, DateTime LogTime, string LogDetection, string LogDescription);
        [DispId(6)]
        void HistoryLogRemoved(string LogTime, string LogDetection);
        [DispId(7)]
        void ItemRemediated(_ClientType ClientType, string user, string sid, string device, string threatname);
    }

    /// <summary>
    /// Seven events mirror the seven DispIds of _ICleanControllerEvents one to one, each typed with
    /// the delegate declared above.
    /// </summary>
    [ComEventInterface(typeof(_ICleanControllerEvents), typeof(_ICleanControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEvents_Event
    {
        event _ICleanControllerEvents_CleanStateChangedEventHandler CleanStateChanged;
        event _ICleanControllerEvents_QuarantineItemAddedEventHandler QuarantineItemAdded;
        event _ICleanControllerEvents_QuarantineItemRemovedEventHandler QuarantineItemRemoved;
        event _ICleanControllerEvents_StartupCompleteEventHandler StartupComplete;
        event _ICleanControllerEvents_HistoryLogAddedEventHandler HistoryLogAdded;
        event _ICleanControllerEvents_HistoryLogRemovedEventHandler HistoryLogRemoved;
        event _ICleanControllerEvents_ItemRemediatedEventHandler ItemRemediated;
    }

    /// <summary>
    /// Completion report for a restore request, with requestId as text, the error code as an enum
    /// integer and count as a signed int.
    /// </summary>
    public delegate void _ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count);

    [ComImport, Guid("63A6AB57-4679-4529-B78D-143547B22799"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV2
    {
        [DispId(1)]
        void RestoreQuarantineItemsComplete(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV2), typeof(_ICleanControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV2_Event
    {
        event _ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler RestoreQuarantineItemsComplete;
    }

    /// <summary>
    /// Same shape as the restore-complete delegate of V2 but a distinct type, fired by DispId 1 of
    /// _ICleanControllerEventsV3.
    /// </summary>
    public delegate void _ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count);

    /// <summary>
    /// Seven arguments. This delegate and the restored-status one below share one layout, so only
    /// the DispId (2 versus 3) separates deleted from restored reports.
    /// </summary>
    public delegate void _ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status);

    /// <summary>
    /// Identical parameter list to QuarantineItemDeletedStatus. It is reached through DispId 3.
    /// </summary>
    public delegate void _ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status);

    /// <summary>
    /// Three DispIds under one IID. A sink connected here receives both the per-item status calls
    /// and the completion call.
    /// </summary>
    [ComImport, Guid("D81C2A20-D03D-40D4-A371-A499633A2AD3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV3
    {
        [DispId(1)]
        void DeleteQuarantineItemsComplete(_ClientType clientType, string requestId, _CCErrorCode errorCode, int count);
        [DispId(2)]
        void QuarantineItemDeletedStatus(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status);
        [DispId(3)]
        void QuarantineItemRestoredStatus(_ClientType clientType, string requestId, string uri, string path, string detail, _CCErrorCode errorCode, int status);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV3), typeof(_ICleanControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV3_Event
    {
        event _ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler DeleteQuarantineItemsComplete;
        event _ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler QuarantineItemDeletedStatus;
        event _ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler QuarantineItemRestoredStatus;
    }

    /// <summary>
    /// No arguments; the handler is told only that the event fired.
    /// </summary>
    public delegate void _ICleanControllerEventsV4_ShutdownServiceEventHandler();

    /// <summary>
    /// flags is a uint, so bit 31 survives as a positive value: 0x80000000 reaches the handler as
    /// 2147483648, not as a negative number.
    /// </summary>
    public delegate void _ICleanControllerEventsV4_StartMainUIEventHandler(uint flags);

    /// <summary>
    /// Two-member dispinterface. ShutdownService is DispId 1 and StartMainUI is DispId 2.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV4
    {
        [DispId(1)]
        void ShutdownService();
        [DispId(2)]
        void StartMainUI(uint flags);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV4), typeof(_ICleanControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV4_Event
    {
        event _ICleanControllerEventsV4_ShutdownServiceEventHandler ShutdownService;
        event _ICleanControllerEventsV4_StartMainUIEventHandler StartMainUI;
    }

    /// <summary>
    /// age is a ushort, limited to 0 through 65535. A larger value cannot be represented in this
    /// parameter.
    /// </summary>
    public delegate void _ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler(ushort age);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV5
    {
        [DispId(1)]
        void QuarantinePruningAgeChanged(ushort age);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV5), typeof(_ICleanControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV5_Event
    {
        event _ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler QuarantinePruningAgeChanged;
    }

    /// <summary>
    /// Seventeen arguments. Reversed dispatch order puts linkType at rgvarg[0] and clientType at
    /// rgvarg[16]. size and flags are signed ints, timestamp is text rather than a DateTime, and
    /// result and objectType arrive as enum integers.
    /// </summary>
    public delegate void _ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler(_ClientType clientType, string itemId, string threatName, string vendor, string category, string path, string location, string hash, _CCObjectType objectType, int size, int flags, string timestamp, string quarantinePath, string detectionId, _QuarantineResult result, string details, _CCLinkType linkType);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV6
    {
        /// <summary>
        /// DispId 1 of this IID carries the extended quarantine record. Sinks of the first clean
        /// interface keep receiving the shorter QuarantineItemAdded through their own connection
        /// point.
        /// </summary>
        [DispId(1)]
        void QuarantineItemAddedV2(_ClientType clientType, string itemId, string threatName, string vendor, string category, string path, string location, string hash, _CCObjectType objectType, int size, int flags, string timestamp, string quarantinePath, string detectionId, _QuarantineResult result, string details, _CCLinkType linkType);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV6), typeof(_ICleanControllerEventsV6_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV6_Event
    {
        event _ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler QuarantineItemAddedV2;
    }

    /// <summary>
    /// progress is a signed int taken as given; its range is not checked here.
    /// </summary>
    public delegate void _ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler(_ClientType clientType, string itemId, string path, string message, _CCErrorCode errorCode, int progress);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV7
    {
        [DispId(1)]
        void MassUnquarantineItemRestoredStatus(_ClientType clientType, string itemId, string path, string message, _CCErrorCode errorCode, int progress);
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV7), typeof(_ICleanControllerEventsV7_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV7_Event
    {
        event _ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler MassUnquarantineItemRestoredStatus;
    }

    /// <summary>
    /// Parameterless completion signal for the mass restore, arriving under its own IID.
    /// </summary>
    public delegate void _ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV8
    {
        [DispId(1)]
        void MassUnquarantineComplete();
    }

    [ComEventInterface(typeof(_ICleanControllerEventsV8), typeof(_ICleanControllerEventsV8_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV8_Event
    {
        event _ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler MassUnquarantineComplete;
    }

    /// <summary>
    /// feature arrives as the integer of _CleanFeature and enabled as an Automation boolean, so the
    /// pair tells which feature flipped and to which state.
    /// </summary>
    public delegate void _ICleanControllerEventsV9_CleanFeatureEnabledChangedEventHandler(_CleanFeature feature, bool enabled);

    /// <summary>
    /// The started, status and complete delegates all lead with clientType and operationId. A
    /// subscriber can use operationId to tie the per-item status calls to their start and
    /// completion.
    /// </summary>
    public delegate void _ICleanControllerEventsV9_QuarantineItemsDeletionStartedEventHandler(_ClientType clientType, string operationId);

    /// <summary>
    /// Adds itemId after operationId. It is fired once per call of DispId 3, with one item per
    /// call.
    /// </summary>
    public delegate void _ICleanControllerEventsV9_QuarantineItemsDeletionStatusEventHandler(_ClientType clientType, string operationId, string itemId);

    public delegate void _ICleanControllerEventsV9_QuarantineItemsDeletionCompleteEventHandler(_ClientType clientType, string operationId);

    /// <summary>
    /// Four DispIds cover one feature toggle and a start, per-item status and completion sequence
    /// for deletions.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICleanControllerEventsV9
    {
        [DispId(1)]
        void CleanFeatureEnabledChanged(_CleanFeature feature, bool enabled);
        [DispId(2)]
        void QuarantineItemsDeletionStarted(_ClientType clientType, string operationId);
        [DispId(3)]
        void QuarantineItemsDeletionStatus(_ClientType clientType, string operationId, string itemId);
        [DispId(4)]
        void QuarantineItemsDeletionComplete(_ClientType clientType, string operationId);
    }

    /// <summary>
    /// Its four events carry the names and delegate types of the four methods of
    /// _ICleanControllerEventsV9.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICleanControllerEventsV9_Event
    {
        event _ICleanControllerEventsV9_CleanFeatureEnabledChangedEventHandler CleanFeatureEnabledChanged;
        event _ICleanControllerEventsV9_QuarantineItemsDeletionStartedEventHandler QuarantineItemsDeletionStarted;
        event _ICleanControllerEventsV9_QuarantineItemsDeletionStatusEventHandler QuarantineItemsDeletionStatus;
        event _ICleanControllerEventsV9_QuarantineItemsDeletionCompleteEventHandler QuarantineItemsDeletionComplete;
    }

    /// <summary>
    /// ItemsFound is a signed 32-bit count, handed over as received.
    /// </summary>
    public delegate void _ICloudControllerEvents_EnumerationCompleteEventHandler(int ItemsFound);

    /// <summary>
    /// Value is a VARIANT converted to a boxed managed value whose type follows the variant type:
    /// VT_I4 becomes int, VT_BSTR string, VT_EMPTY null and VT_NULL DBNull.Value. Handlers have to
    /// test the runtime type before casting.
    /// </summary>
    public delegate void _ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler(_UpdateCtlrConfigOptionName Option, object Value);

    /// <summary>
    /// Two-member dispinterface with its own IID. DispId 2 is the one whose second argument can
    /// hold any Automation type.
    /// </summary>
    [ComImport, Guid("66328184-6592-46BE-B950-4FDA4417DF2E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICloudControllerEvents
    {
        [DispId(1)]
        void EnumerationComplete(int ItemsFound);
        [DispId(2)]
        void UpdateCtlrConfigChanged(_UpdateCtlrConfigOptionName Option, object Value);
    }

    [ComEventInterface(typeof(_ICloudControllerEvents), typeof(_ICloudControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICloudControllerEvents_Event
    {
        event _ICloudControllerEvents_EnumerationCompleteEventHandler EnumerationComplete;
        event _ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler UpdateCtlrConfigChanged;
    }

    /// <summary>
    /// Single argument typed _LicenseStateEnum, which arrives as the enum's underlying integer.
    /// </summary>
    public delegate void _ILicenseControllerEvents_LicenseStateChangedEventHandler(_LicenseStateEnum a);

    /// <summary>
    /// The first argument is an enum and the second an object unpacked from a VARIANT, so its
    /// managed type depends on what the service put in the variant.
    /// </summary>
    public delegate void _ILicenseControllerEvents_LicenseConfigChangedEventHandler(_LicenseConfigOptionName a, object b);

    /// <summary>
    /// The single argument is typed _ReturnCode and arrives as an integer cast to that enum without
    /// validation.
    /// </summary>
    public delegate void _ILicenseControllerEvents_LicenseProcessingErrorEventHandler(_ReturnCode a);

    /// <summary>
    /// DispIds 1 to 3 map to the three license callbacks below. They are the only link between the
    /// service's calls and these methods.
    /// </summary>
    [ComImport, Guid("C5201562-332D-4385-87E7-2BB41B1694AA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILicenseControllerEvents
    {
        [DispId(1)]
        void LicenseStateChanged(_LicenseStateEnum a);
        [DispId(2)]
        void LicenseConfigChanged(_LicenseConfigOptionName a, object b);
        [DispId(3)]
        void LicenseProcessingError(_ReturnCode a);
    }

    [ComEventInterface(typeof(_ILicenseControllerEvents), typeof(_ILicenseControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ILicenseControllerEvents_Event
    {
        event _ILicenseControllerEvents_LicenseStateChangedEventHandler LicenseStateChanged;
        event _ILicenseControllerEvents_LicenseConfigChangedEventHandler LicenseConfigChanged;
        event _ILicenseControllerEvents_LicenseProcessingErrorEventHandler LicenseProcessingError;
    }

    /// <summary>
    /// Takes an int followed by a string, in the same order as DispId 1 of
    /// _ILicenseControllerEventsV2.
    /// </summary>
    public delegate void _ILicenseControllerEventsV2_KeyDetailsResponseEventHandler(int a, string b);

    [ComImport, Guid("2DFD7E94-47E6-483A-B4FD-DC586A52CE5D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILicenseControllerEventsV2
    {
        [DispId(1)]
        void KeyDetailsResponse(int a, string b);
    }

    [ComEventInterface(typeof(_ILicenseControllerEventsV2), typeof(_ILicenseControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ILicenseControllerEventsV2_Event
    {
        event _ILicenseControllerEventsV2_KeyDetailsResponseEventHandler KeyDetailsResponse;
    }

    /// <summary>
    /// The argument is an interface pointer, not a value. The runtime wraps it so the handler can
    /// call ILogEntry members on the object the service passed.
    /// </summary>
    public delegate void _ILogControllerEntryEvents_ProcessEntryEventHandler(ILogEntry pLogEntry);

    /// <summary>
    /// One-member dispinterface whose only call hands an ILogEntry to the sink.
    /// </summary>
    [ComImport, Guid("F927AD37-BA5F-4B86-AE22-FE2371B12955"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILogControllerEntryEvents
    {
        [DispId(1)]
        void ProcessEntry(ILogEntry pLogEntry);
    }

    [ComEventInterface(typeof(_ILogControllerEntryEvents), typeof(_ILogControllerEntryEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ILogControllerEntryEvents_Event
    {
        event _ILogControllerEntryEvents_ProcessEntryEventHandler ProcessEntry;
    }

    /// <summary>
    /// Level arrives as the integer of _LogLevel, cast without range checking.
    /// </summary>
    public delegate void _ILogControllerEvents_MaxLogLevelChangedEventHandler(_LogLevel Level);

    /// <summary>
    /// filepath is a BSTR, and a null BSTR reaches the handler as null.
    /// </summary>
    public delegate void _ILogControllerEvents_LogFilePathChangedEventHandler(string filepath);

    [ComImport, Guid("B3B24818-1CC9-4825-96A9-1DB596E079C8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILogControllerEvents
    {
        [DispId(1)]
        void MaxLogLevelChanged(_LogLevel Level);
        [DispId(2)]
        void LogFilePathChanged(string filepath);
    }

    [ComEventInterface(typeof(_ILogControllerEvents), typeof(_ILogControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ILogControllerEvents_Event
    {
        event _ILogControllerEvents_MaxLogLevelChangedEventHandler MaxLogLevelChanged;
        event _ILogControllerEvents_LogFilePathChangedEventHandler LogFilePathChanged;
    }

    /// <summary>
    /// mwacState is a plain int; mapping it to named states is up to the handler.
    /// </summary>
    public delegate void _IMWACControllerEvents_StateChangedCallbackEventHandler(int mwacState);

    /// <summary>
    /// Four ints in the order rounded month, rounded total, raw month, raw total. All four share
    /// one type, so keep this order matched with DispId 2 of _IMWACControllerEvents, because a swap
    /// would mix the rounded and raw figures without any error.
    /// </summary>
    public delegate void _IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler(int roundedCurrentMonthBlocks, int roundedTotalBlocks, int currentMonthBlocks, int totalBlocks);

    /// <summary>
    /// Eight arguments that interleave bools, strings and one int. Blocked and IsBrowser and
    /// IsException are Automation booleans, and ProcessId is a signed 32-bit int.
    /// </summary>
    public delegate void _IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException);

    /// <summary>
    /// eventType and exclusionType are two different enums separated by the exclusion string, and
    /// product comes last as text.
    /// </summary>
    public delegate void _IMWACControllerEvents_ExclusionsUpdatedEventHandler(_ExclusionEventType eventType, string exclusion, _MwacExclusionType exclusionType, string product);

    /// <summary>
    /// Dispinterface with DispIds 1 to 4, one for each callback delegate above.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEvents
    {
        [DispId(1)]
        void StateChangedCallback(int mwacState);
        [DispId(2)]
        void WebsiteBlockedCountCallback(int roundedCurrentMonthBlocks, int roundedTotalBlocks, int currentMonthBlocks, int totalBlocks);
        [DispId(3)]
        void WebsiteBlockedNotificationCallback(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException);
        [DispId(4)]
        void ExclusionsUpdated(_ExclusionEventType eventType, string exclusion, _MwacExclusionType exclusionType, string product);
    }

    [ComEventInterface(typeof(_IMWACControllerEvents), typeof(_IMWACControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEvents_Event
    {
        event _IMWACControllerEvents_StateChangedCallbackEventHandler StateChangedCallback;
        event _IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler WebsiteBlockedCountCallback;
        event _IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler WebsiteBlockedNotificationCallback;
        event _IMWACControllerEvents_ExclusionsUpdatedEventHandler ExclusionsUpdated;
    }

    /// <summary>
    /// settings is a single int that the handler receives as is; whether it holds bits or a plain
    /// value is not set here.
    /// </summary>
    public delegate void _IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler(int settings);

    [ComImport, Guid("8FF168C7-A609-4237-A076-E461334BF4EA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV10
    {
        [DispId(1)]
        void BgToggleSettingsChangedCallback(int settings);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV10), typeof(_IMWACControllerEventsV10_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV10_Event
    {
        event _IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler BgToggleSettingsChangedCallback;
    }

    /// <summary>
    /// Twelve arguments. ebOrHp, hasBlocking and top10KA are Automation booleans,
    /// reputationThreatLvl and childAccInfo are ints, and the rest are strings. In reversed
    /// dispatch order metadata is rgvarg[0] and webRequest is rgvarg[11].
    /// </summary>
    public delegate void _IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler(string webRequest, bool ebOrHp, string scenarioId, string ruleCollectionId, string endpointId, int reputationThreatLvl, string tiAssessmentCat, bool hasBlocking, bool top10KA, int childAccInfo, string userToken, string metadata);

    [ComImport, Guid("79D77750-02E0-4451-A7BB-524ACD93DD93"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV11
    {
        [DispId(1)]
        void WebsiteBlockedNotificationCallbackV5(string webRequest, bool ebOrHp, string scenarioId, string ruleCollectionId, string endpointId, int reputationThreatLvl, string tiAssessmentCat, bool hasBlocking, bool top10KA, int childAccInfo, string userToken, string metadata);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV11), typeof(_IMWACControllerEventsV11_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV11_Event
    {
        event _IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler WebsiteBlockedNotificationCallbackV5;
    }

    /// <summary>
    /// feature is the integer of _MWACFeature; enabled is an Automation boolean mapped to true or
    /// false.
    /// </summary>
    public delegate void _IMWACControllerEventsV12_MWACFeatureEnabledChangedEventHandler(_MWACFeature feature, bool enabled);

    [ComImport, Guid("BE6DEC4E-1BDE-49DA-AFDD-D979539A9A0D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV12
    {
        [DispId(1)]
        void MWACFeatureEnabledChanged(_MWACFeature feature, bool enabled);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV12), typeof(_IMWACControllerEventsV12_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV12_Event
    {
        event _IMWACControllerEventsV12_MWACFeatureEnabledChangedEventHandler MWACFeatureEnabledChanged;
    }

    /// <summary>
    /// An int code followed by a free-form report string, both passed through untouched.
    /// </summary>
    public delegate void _IMWACControllerEventsV13_MWACAIDRReportEventHandler(int code, string report);

    [ComImport, Guid("2D6A9933-FB41-45C4-9C1C-762D3562BBE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV13
    {
        [DispId(1)]
        void MWACAIDRReport(int code, string report);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV13), typeof(_IMWACControllerEventsV13_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV13_Event
    {
        event _IMWACControllerEventsV13_MWACAIDRReportEventHandler MWACAIDRReport;
    }

    /// <summary>
    /// Same eight arguments as the first website-blocked delegate, with FormattedIPAddress appended
    /// as an int. It is still a distinct delegate type, so a handler for the first cannot be
    /// attached here without a ninth parameter.
    /// </summary>
    public delegate void _IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException, int FormattedIPAddress);

    /// <summary>
    /// One-member dispinterface whose DispId 1 is the extended website-blocked call.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV2
    {
        [DispId(1)]
        void WebsiteBlockedNotificationCallbackV2(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException, int FormattedIPAddress);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV2), typeof(_IMWACControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV2_Event
    {
        event _IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler WebsiteBlockedNotificationCallbackV2;
    }

    /// <summary>
    /// mwacStatus is a plain int; this V3 status channel is separate from the state channel of the
    /// first MWAC interface.
    /// </summary>
    public delegate void _IMWACControllerEventsV3_StatusChangedCallbackEventHandler(int mwacStatus);

    [ComImport, Guid("19184D37-6938-4F54-BAFD-3240F0FA75E6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV3
    {
        [DispId(1)]
        void StatusChangedCallback(int mwacStatus);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV3), typeof(_IMWACControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV3_Event
    {
        event _IMWACControllerEventsV3_StatusChangedCallbackEventHandler StatusChangedCallback;
    }

    /// <summary>
    /// Ten arguments with strings, bools and ints interleaved. dwCategory and dwFlags are signed
    /// ints here, so a value with bit 31 set reaches the handler as a negative number.
    /// </summary>
    public delegate void _IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags);

    [ComImport, Guid("F275D775-3A22-4C5A-B9AD-6FE8008304D0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV4
    {
        [DispId(1)]
        void WebsiteBlockedNotificationCallbackV3(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV4), typeof(_IMWACControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV4_Event
    {
        event _IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler WebsiteBlockedNotificationCallbackV3;
    }

    /// <summary>
    /// rulehash is a uint while the next delegate leads with a string threatid. After the first
    /// argument, path, action and processpath sit in the same positions in both delegates.
    /// </summary>
    public delegate void _IMWACControllerEventsV5_PromptForActionCallbackEventHandler(uint rulehash, string path, int action, string processpath);

    /// <summary>
    /// Same tail as PromptForActionCallback, but a string identifier in first place. It is reached
    /// through DispId 2 of _IMWACControllerEventsV5.
    /// </summary>
    public delegate void _IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler(string threatid, string path, int action, string processpath);

    [ComImport, Guid("6A3E14F0-01F5-492E-AA97-3D880941D814"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV5
    {
        [DispId(1)]
        void PromptForActionCallback(uint rulehash, string path, int action, string processpath);
        [DispId(2)]
        void ThreatDetectedCallback(string threatid, string path, int action, string processpath);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV5), typeof(_IMWACControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV5_Event
    {
        event _IMWACControllerEventsV5_PromptForActionCallbackEventHandler PromptForActionCallback;
        event _IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler ThreatDetectedCallback;
    }

    /// <summary>
    /// bEnabled is an Automation boolean; VARIANT_TRUE (-1) arrives as true.
    /// </summary>
    public delegate void _IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler(bool bEnabled);

    /// <summary>
    /// Three ints and a trailing bool. The three ints are easy to misorder since they share one
    /// type.
    /// </summary>
    public delegate void _IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler(int dwMaxProcesses, int dwTimeoutInterval, int dwExtensions, bool bSimulationMode);

    /// <summary>
    /// enProtocol arrives as the integer of _BFPProtocolType, followed by a bool and two int
    /// timeouts in client-then-server order.
    /// </summary>
    public delegate void _IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler(_BFPProtocolType enProtocol, bool bEnabled, int dwClientTimeoutInterval, int dwServerTimeoutInterval);

    /// <summary>
    /// Three DispIds under one IID group the BFP state, settings and per-protocol settings
    /// callbacks.
    /// </summary>
    [ComImport, Guid("55E4B8FB-921C-4751-8B2D-AE33BD7D0B74"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV6
    {
        [DispId(1)]
        void BFPStateChangedCallback(bool bEnabled);
        [DispId(2)]
        void BFPSettingsChangedCallback(int dwMaxProcesses, int dwTimeoutInterval, int dwExtensions, bool bSimulationMode);
        [DispId(3)]
        void BFPProtocolSettingsChangedCallback(_BFPProtocolType enProtocol, bool bEnabled, int dwClientTimeoutInterval, int dwServerTimeoutInterval);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV6), typeof(_IMWACControllerEventsV6_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV6_Event
    {
        event _IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler BFPStateChangedCallback;
        event _IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler BFPSettingsChangedCallback;
        event _IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler BFPProtocolSettingsChangedCallback;
    }

    /// <summary>
    /// Single Automation boolean argument, fired through the V7 interface only.
    /// </summary>
    public delegate void _IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler(bool bEnabled);

    [ComImport, Guid("24F9231B-265E-4C66-B10B-D438EF1EB510"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV7
    {
        [DispId(1)]
        void RDPStateChangedCallback(bool bEnabled);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV7), typeof(_IMWACControllerEventsV7_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV7_Event
    {
        event _IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler RDPStateChangedCallback;
    }

    /// <summary>
    /// Same ten arguments as the V4 website-blocked delegate, plus bstrGUID as an eleventh string,
    /// which puts it at rgvarg[0] in dispatch order.
    /// </summary>
    public delegate void _IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags, string bstrGUID);

    [ComImport, Guid("FB586AB4-56F2-4EFA-9756-EE9A399B44DE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV8
    {
        [DispId(1)]
        void WebsiteBlockedNotificationCallbackV4(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags, string bstrGUID);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV8), typeof(_IMWACControllerEventsV8_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV8_Event
    {
        event _IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler WebsiteBlockedNotificationCallbackV4;
    }

    /// <summary>
    /// The three delegates of this version share the layout (value1, value2, value3), all strings.
    /// Only the DispId decides which handler runs.
    /// </summary>
    public delegate void _IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler(string value1, string value2, string value3);

    public delegate void _IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler(string value1, string value2, string value3);

    public delegate void _IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler(string value1, string value2, string value3);

    /// <summary>
    /// DispIds 1 to 3 separate three callbacks whose argument lists are identical, so the numbers
    /// are all that distinguishes them.
    /// </summary>
    [ComImport, Guid("F22E03D6-F159-40A0-9476-16F3377B58C9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMWACControllerEventsV9
    {
        [DispId(1)]
        void DefaultBrowserChangedCallback(string value1, string value2, string value3);
        [DispId(2)]
        void DefaultHttpAssocChangedCallback(string value1, string value2, string value3);
        [DispId(3)]
        void DefaultHttpsAssocChangedCallback(string value1, string value2, string value3);
    }

    [ComEventInterface(typeof(_IMWACControllerEventsV9), typeof(_IMWACControllerEventsV9_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMWACControllerEventsV9_Event
    {
        event _IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler DefaultBrowserChangedCallback;
        event _IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler DefaultHttpAssocChangedCallback;
        event _IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler DefaultHttpsAssocChangedCallback;
    }

    /// <summary>
    /// Declares no members, so a sink connected under this IID receives no calls that could reach a
    /// method of this interface.
    /// </summary>
    [ComImport, Guid("D55A3639-24F7-4BAD-A565-E40B75430371"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPeripheralControllerEvents
    {
    }

    /// <summary>
    /// vNewValue is a VARIANT turned into a boxed object, null for VT_EMPTY, whose managed type
    /// depends on the option reported.
    /// </summary>
    public delegate void _IPoliciesControllerEvents_ConfigOptionChangedEventHandler(_PoliciesConfigOptions eConfigOption, object vNewValue);

    [ComImport, Guid("CCEFCD43-B934-4168-AE51-6FE07D3D0624"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPoliciesControllerEvents
    {
        [DispId(1)]
        void ConfigOptionChanged(_PoliciesConfigOptions eConfigOption, object vNewValue);
    }

    [ComEventInterface(typeof(_IPoliciesControllerEvents), typeof(_IPoliciesControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPoliciesControllerEvents_Event
    {
        event _IPoliciesControllerEvents_ConfigOptionChangedEventHandler ConfigOptionChanged;
    }

    /// <summary>
    /// The firewall and shared-device delegates both take one Automation boolean. They are separate
    /// types, fired by DispIds 1 and 2 of _IPoliciesControllerEventsV2.
    /// </summary>
    public delegate void _IPoliciesControllerEventsV2_FirewallStateChangedEventHandler(bool bEnabled);

    public delegate void _IPoliciesControllerEventsV2_SharedDeviceStateChangedEventHandler(bool bEnabled);

    [ComImport, Guid("FFBD938D-3ABA-4895-97EF-5A0BDF7AC07D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPoliciesControllerEventsV2
    {
        [DispId(1)]
        void FirewallStateChanged(bool bEnabled);
        [DispId(2)]
        void SharedDeviceStateChanged(bool bEnabled);
    }

    [ComEventInterface(typeof(_IPoliciesControllerEventsV2), typeof(_IPoliciesControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPoliciesControllerEventsV2_Event
    {
        event _IPoliciesControllerEventsV2_FirewallStateChangedEventHandler FirewallStateChanged;
        event _IPoliciesControllerEventsV2_SharedDeviceStateChangedEventHandler SharedDeviceStateChanged;
    }

    /// <summary>
    /// The parameter is typed _VPNStateEnum, so the handler gets that enum's integer values, not an
    /// Automation boolean.
    /// </summary>
    public delegate void _IPoliciesControllerEventsV3_VPNStateChangedEventHandler(_VPNStateEnum bEnabled);

    [ComImport, Guid("0070F531-5D6B-4302-ACA0-6920E95D9A31"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPoliciesControllerEventsV3
    {
        [DispId(1)]
        void VPNStateChanged(_VPNStateEnum bEnabled);
    }

    [ComEventInterface(typeof(_IPoliciesControllerEventsV3), typeof(_IPoliciesControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPoliciesControllerEventsV3_Event
    {
        event _IPoliciesControllerEventsV3_VPNStateChangedEventHandler VPNStateChanged;
    }

    /// <summary>
    /// The explicit [In] and BStr marking repeats what the matching method of _IRTPControllerEvents
    /// declares, so the delegate and the interface method keep identical signatures.
    /// </summary>
    public delegate void _IRTPControllerEvents_ThreatDetectedCallbackEventHandler([In] int threatId, [In] [MarshalAs(UnmanagedType.BStr)] string threatName, [In] int threatAction, [In] [MarshalAs(UnmanagedType.BStr)] string threatPath);

    public delegate void _IRTPControllerEvents_StateChangedCallbackEventHandler([In] _RTPState NewState);

    /// <summary>
    /// UnmanagedType.Struct on an object parameter means a VARIANT. The handler receives the boxed
    /// contents, null for VT_EMPTY and DBNull.Value for VT_NULL.
    /// </summary>
    public delegate void _IRTPControllerEvents_ConfigOptionChangedEventHandler([In] _RTPConfigOptions option, [In] [MarshalAs(UnmanagedType.Struct)] object value);

    /// <summary>
    /// ID is a uint and the other numeric arguments are signed ints. The message text and the
    /// timeout text are separate strings in positions three and five.
    /// </summary>
    public delegate void _IRTPControllerEvents_PromptForActionCallbackEventHandler([In] uint ID, [In] int dwMessageType, [In] [MarshalAs(UnmanagedType.BStr)] string strMessageText, [In] int dwTimeout, [In] [MarshalAs(UnmanagedType.BStr)] string strTimeoutMessageText);

    /// <summary>
    /// A 64-bit unsigned count, the same width as the AE block count, so large totals are not
    /// truncated.
    /// </summary>
    public delegate void _IRTPControllerEvents_ThreatCountChangedEventHandler([In] ulong Count);

    /// <summary>
    /// value comes second and sourceId last, with the exclusion-type enum between them. Both
    /// strings are explicitly BSTR.
    /// </summary>
    public delegate void _IRTPControllerEvents_ExclusionNotificationEventHandler([In] _RtpExclusionEventType eventType, [In] [MarshalAs(UnmanagedType.BStr)] string value, [In] _RtpExclusionType exclusionType, [In] [MarshalAs(UnmanagedType.BStr)] string sourceId);

    /// <summary>
    /// Six-member dispinterface. Its [In] markings mean no argument is written back to the caller
    /// after a handler returns.
    /// </summary>
    [ComImport, Guid("834906DC-FA0F-4F61-BC62-24B0BEB3769C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEvents
    {
        [DispId(1)]
        void ThreatDetectedCallback([In] int threatId, [In] [MarshalAs(UnmanagedType.BStr)] string threatName, [In] int threatAction, [In] [MarshalAs(UnmanagedType.BStr)] string threatPath);
        [DispId(2)]
        void StateChangedCallback([In] _RTPState NewState);
        /// <summary>
        /// DispId 3 delivers a VARIANT whose contents depend on which _RTPConfigOptions member is
        /// reported.
        /// </summary>
        [DispId(3)]
        void ConfigOptionChanged([In] _RTPConfigOptions option, [In] [MarshalAs(UnmanagedType.Struct)] object value);
        [DispId(4)]
        void PromptForActionCallback([In] uint ID, [In] int dwMessageType, [In] [MarshalAs(UnmanagedType.BStr)] string strMessageText, [In] int dwTimeout, [In] [MarshalAs(UnmanagedType.BStr)] string strTimeoutMessageText);
        [DispId(5)]
        void ThreatCountChanged([In] ulong Count);
        [DispId(6)]
        void ExclusionNotification([In] _RtpExclusionEventType eventType, [In] [MarshalAs(UnmanagedType.BStr)] string value, [In] _RtpExclusionType exclusionType, [In] [MarshalAs(UnmanagedType.BStr)] string sourceId);
    }

    [ComEventInterface(typeof(_IRTPControllerEvents), typeof(_IRTPControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEvents_Event
    {
        event _IRTPControllerEvents_ThreatDetectedCallbackEventHandler ThreatDetectedCallback;
        event _IRTPControllerEvents_StateChangedCallbackEventHandler StateChangedCallback;
        event _IRTPControllerEvents_ConfigOptionChangedEventHandler ConfigOptionChanged;
        event _IRTPControllerEvents_PromptForActionCallbackEventHandler PromptForActionCallback;
        event _IRTPControllerEvents_ThreatCountChangedEventHandler ThreatCountChanged;
        event _IRTPControllerEvents_ExclusionNotificationEventHandler ExclusionNotification;
    }

    /// <summary>
    /// Single Automation boolean, delivered through its own V2 IID.
    /// </summary>
    public delegate void _IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler(bool Enable);

    [ComImport, Guid("1A173904-D20F-4872-93D5-CBC1336AE0D6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV2
    {
        [DispId(1)]
        void EnableShurikenOptionChanged(bool Enable);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV2), typeof(_IRTPControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV2_Event
    {
        event _IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler EnableShurikenOptionChanged;
    }

    public delegate void _IRTPControllerEventsV3_StatusChangedCallbackEventHandler(_RTPStatus state);

    [ComImport, Guid("7E96FEF0-48F7-4ECB-B010-501044575477"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV3
    {
        [DispId(1)]
        void StatusChangedCallback(_RTPStatus state);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV3), typeof(_IRTPControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV3_Event
    {
        event _IRTPControllerEventsV3_StatusChangedCallbackEventHandler StatusChangedCallback;
    }

    /// <summary>
    /// Mixes strings and ints in the order action, type, record id, process id, process name.
    /// iProcessID is a signed 32-bit value.
    /// </summary>
    public delegate void _IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler(string bstrHeuristicAction, int iHeuristicType, string bstrRecordID, int iProcessID, string bstrProcessName);

    [ComImport, Guid("E2870643-0645-41F9-BCCB-F5969386162C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV4
    {
        [DispId(1)]
        void ThreatDetectedCallbackV2(string bstrHeuristicAction, int iHeuristicType, string bstrRecordID, int iProcessID, string bstrProcessName);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV4), typeof(_IRTPControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV4_Event
    {
        event _IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler ThreatDetectedCallbackV2;
    }

    /// <summary>
    /// GameModeEntered, GameModeExited and GameModeAppsCleared take no arguments; the handler
    /// learns only which of the three fired.
    /// </summary>
    public delegate void _IRTPControllerEventsV5_GameModeEnteredEventHandler();

    public delegate void _IRTPControllerEventsV5_GameModeExitedEventHandler();

    public delegate void _IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler(bool enabled);

    /// <summary>
    /// The added, removed and updated app delegates share (name, processFile, fullPath), all
    /// strings. They differ only by DispId: 4, 5 and 7 of _IRTPControllerEventsV5.
    /// </summary>
    public delegate void _IRTPControllerEventsV5_GameModeAppAddedEventHandler(string name, string processFile, string fullPath);

    public delegate void _IRTPControllerEventsV5_GameModeAppRemovedEventHandler(string name, string processFile, string fullPath);

    public delegate void _IRTPControllerEventsV5_GameModeAppsClearedEventHandler();

    public delegate void _IRTPControllerEventsV5_GameModeAppUpdatedEventHandler(string name, string processFile, string fullPath);

    /// <summary>
    /// Seven DispIds under one IID. A sink connected here receives every game-mode transition and
    /// every app-list change.
    /// </summary>
    [ComImport, Guid("32DF4C97-FE35-41AA-B18F-583AA53723A3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV5
    {
        [DispId(1)]
        void GameModeEntered();
        [DispId(2)]
        void GameModeExited();
        [DispId(3)]
        void AutoGameModeSwitchingChanged(bool enabled);
        [DispId(4)]
        void GameModeAppAdded(string name, string processFile, string fullPath);
        [DispId(5)]
        void GameModeAppRemoved(string name, string processFile, string fullPath);
        [DispId(6)]
        void GameModeAppsCleared();
        [DispId(7)]
        void GameModeAppUpdated(string name, string processFile, string fullPath);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV5), typeof(_IRTPControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV5_Event
    {
        event _IRTPControllerEventsV5_GameModeEnteredEventHandler GameModeEntered;
        event _IRTPControllerEventsV5_GameModeExitedEventHandler GameModeExited;
        event _IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler AutoGameModeSwitchingChanged;
        event _IRTPControllerEventsV5_GameModeAppAddedEventHandler GameModeAppAdded;
        event _IRTPControllerEventsV5_GameModeAppRemovedEventHandler GameModeAppRemoved;
        event _IRTPControllerEventsV5_GameModeAppsClearedEventHandler GameModeAppsCleared;
        event _IRTPControllerEventsV5_GameModeAppUpdatedEventHandler GameModeAppUpdated;
    }

    /// <summary>
    /// bstrCachedFileSHA256 is a string holding a hash, not a byte array. dwPID and dwFlags are
    /// signed ints.
    /// </summary>
    public delegate void _IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine);

    [ComImport, Guid("08927360-710B-483B-BEEC-17E51FF84AF9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV6
    {
        [DispId(1)]
        void ScriptCLIDetectedCallback(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV6), typeof(_IRTPControllerEventsV6_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV6_Event
    {
        event _IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler ScriptCLIDetectedCallback;
    }

    /// <summary>
    /// The single string is passed through unparsed, and any decoding of its wire format belongs to
    /// the handler.
    /// </summary>
    public delegate void _IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler(string bstrWireFormatAppControlEvent);

    [ComImport, Guid("2E423AF9-25D2-451E-8D81-08D44F63D83F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV7
    {
        [DispId(1)]
        void ApplicationControlEventCallback(string bstrWireFormatAppControlEvent);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV7), typeof(_IRTPControllerEventsV7_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV7_Event
    {
        event _IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler ApplicationControlEventCallback;
    }

    /// <summary>
    /// tFeature arrives as the integer of _RTPFeature; bEnabled is an Automation boolean.
    /// </summary>
    public delegate void _IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler(_RTPFeature tFeature, bool bEnabled);

    [ComImport, Guid("9B1790AB-65B0-4F50-812F-7CC86FA94AF7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV8
    {
        [DispId(1)]
        void RTPFeatureEnabledChanged(_RTPFeature tFeature, bool bEnabled);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV8), typeof(_IRTPControllerEventsV8_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV8_Event
    {
        event _IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler RTPFeatureEnabledChanged;
    }

    /// <summary>
    /// Seven arguments. tDetectedThreatType is an enum integer placed between the command line and
    /// the threat name, so the two strings around it cannot swap without the compiler noticing.
    /// </summary>
    public delegate void _IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine, _RTPDetectedThreatType tDetectedThreatType, string bstrThreatName);

    /// <summary>
    /// dwEventUID is a ulong, so the identifier keeps its full 64 bits. The detection flags and PID
    /// are signed ints, and the two enums arrive as integers.
    /// </summary>
    public delegate void _IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler(ulong dwEventUID, int dwPID, string bstrModuleName, int dwDetectionFlags, string bstrCachedFileSHA256, _RTPDetectedThreatType tDetectedThreatType, _RTPPromptOptions tThreatPromptOptions, string bstrCommandLine);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRTPControllerEventsV9
    {
        [DispId(1)]
        void ThreatDetectedCallbackV3(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine, _RTPDetectedThreatType tDetectedThreatType, string bstrThreatName);
        [DispId(2)]
        void PromptForActionCallbackV2(ulong dwEventUID, int dwPID, string bstrModuleName, int dwDetectionFlags, string bstrCachedFileSHA256, _RTPDetectedThreatType tDetectedThreatType, _RTPPromptOptions tThreatPromptOptions, string bstrCommandLine);
    }

    [ComEventInterface(typeof(_IRTPControllerEventsV9), typeof(_IRTPControllerEventsV9_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IRTPControllerEventsV9_Event
    {
        event _IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler ThreatDetectedCallbackV3;
        event _IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler PromptForActionCallbackV2;
    }

    /// <summary>
    /// newState is the integer of _SpState, cast without validation.
    /// </summary>
    public delegate void _ISPControllerEvents_StateChangedCallbackEventHandler(_SpState newState);

    /// <summary>
    /// value is a VARIANT unpacked to a boxed object, so its type follows the option reported in
    /// option.
    /// </summary>
    public delegate void _ISPControllerEvents_ConfigChangedCallbackEventHandler(_SpOptionName option, object value);

    [ComImport, Guid("473BC184-760C-4255-A118-E8064C4EC595"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISPControllerEvents
    {
        [DispId(1)]
        void StateChangedCallback(_SpState newState);
        [DispId(2)]
        void ConfigChangedCallback(_SpOptionName option, object value);
    }

    [ComEventInterface(typeof(_ISPControllerEvents), typeof(_ISPControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISPControllerEvents_Event
    {
        event _ISPControllerEvents_StateChangedCallbackEventHandler StateChangedCallback;
        event _ISPControllerEvents_ConfigChangedCallbackEventHandler ConfigChangedCallback;
    }

    /// <summary>
    /// The V2 state and status delegates use _SProtState and _SProtStatus, enums distinct from the
    /// _SpState of the first interface.
    /// </summary>
    public delegate void _ISPControllerEventsV2_StateChangedCallback2EventHandler(_SProtState protState);

    public delegate void _ISPControllerEventsV2_StatusChangedCallbackEventHandler(_SProtStatus protStatus);

    [ComImport, Guid("7196E77C-8EA5-4824-92C9-BAE8671149FA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISPControllerEventsV2
    {
        [DispId(1)]
        void StateChangedCallback2(_SProtState protState);
        [DispId(2)]
        void StatusChangedCallback(_SProtStatus protStatus);
    }

    [ComEventInterface(typeof(_ISPControllerEventsV2), typeof(_ISPControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISPControllerEventsV2_Event
    {
        event _ISPControllerEventsV2_StateChangedCallback2EventHandler StateChangedCallback2;
        event _ISPControllerEventsV2_StatusChangedCallbackEventHandler StatusChangedCallback;
    }

    /// <summary>
    /// Two strings, the image path first and its SHA-256 text second.
    /// </summary>
    public delegate void _ISPControllerEventsV3_MountBlockedNotificationEventHandler(string imageFilePath, string imageSha256);

    [ComImport, Guid("4412646D-16F5-4F3C-8348-0744CDEBCCBF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISPControllerEventsV3
    {
        [DispId(1)]
        void MountBlockedNotification(string imageFilePath, string imageSha256);
    }

    [ComEventInterface(typeof(_ISPControllerEventsV3), typeof(_ISPControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISPControllerEventsV3_Event
    {
        event _ISPControllerEventsV3_MountBlockedNotificationEventHandler MountBlockedNotification;
    }

    /// <summary>
    /// Two strings, the affected device instance id first and the device class id second.
    /// </summary>
    public delegate void _ISPControllerEventsV4_DeviceControlNotificationEventHandler(string affectedDeviceInstanceId, string deviceClassId);

    [ComImport, Guid("2D611EAD-3FEE-4343-98B7-DB35565577CE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISPControllerEventsV4
    {
        [DispId(1)]
        void DeviceControlNotification(string affectedDeviceInstanceId, string deviceClassId);
    }

    [ComEventInterface(typeof(_ISPControllerEventsV4), typeof(_ISPControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISPControllerEventsV4_Event
    {
        event _ISPControllerEventsV4_DeviceControlNotificationEventHandler DeviceControlNotification;
    }

    /// <summary>
    /// a_vValue is a VARIANT turned into a boxed object. Its managed type has to be checked before
    /// casting, since it depends on a_eOptionName.
    /// </summary>
    public delegate void _IScanControllerEvents_ScanConfigOptionChangedEventHandler(_ScanConfigOptionName a_eOptionName, object a_vValue);

    /// <summary>
    /// The argument is an interface pointer to a scanner, which the runtime wraps so the handler
    /// can call into it.
    /// </summary>
    public delegate void _IScanControllerEvents_NewActiveScannerEventHandler(scanner a_pNewScanner);

    public delegate void _IScanControllerEvents_ScanExclusionNotificationEventHandler(_ScanExclusionEventType a_lEventType, string a_sFileFolderName, _ScanExclusionType a_lSEType, string a_sDescription);

    /// <summary>
    /// Eight arguments. a_vtDate is an Automation date converted with DateTimeKind.Unspecified,
    /// a_lStatus and a_lErrCode are two adjacent Int32 values, and a_bMissedTask is an Automation
    /// boolean.
    /// </summary>
    public delegate void _IScanControllerEvents_ScheduledScanNotificationEventHandler(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask);

    /// <summary>
    /// Two UInt64 counters, scanned first and detections second. Swapping them would not show up in
    /// the types.
    /// </summary>
    public delegate void _IScanControllerEvents_ScanCountChangedEventHandler(System.UInt64 a_ullNumScanned, System.UInt64 a_ullNumDetections);

    /// <summary>
    /// Five DispIds under one IID. DispIds 1 and 2 pass a VARIANT and an interface pointer; the
    /// rest carry enums, strings, dates and counters.
    /// </summary>
    [ComImport, Guid("78E69E6F-EC12-4B84-8431-1D68572C7A61"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEvents
    {
        [DispId(1)]
        void ScanConfigOptionChanged(_ScanConfigOptionName a_eOptionName, object a_vValue);
        [DispId(2)]
        void NewActiveScanner(scanner a_pNewScanner);
        [DispId(3)]
        void ScanExclusionNotification(_ScanExclusionEventType a_lEventType, string a_sFileFolderName, _ScanExclusionType a_lSEType, string a_sDescription);
        [DispId(4)]
        void ScheduledScanNotification(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask);
        [DispId(5)]
        void ScanCountChanged(System.UInt64 a_ullNumScanned, System.UInt64 a_ullNumDetections);
    }

    [ComEventInterface(typeof(_IScanControllerEvents), typeof(_IScanControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEvents_Event
    {
        event _IScanControllerEvents_ScanConfigOptionChangedEventHandler ScanConfigOptionChanged;
        event _IScanControllerEvents_NewActiveScannerEventHandler NewActiveScanner;
        event _IScanControllerEvents_ScanExclusionNotificationEventHandler ScanExclusionNotification;
        event _IScanControllerEvents_ScheduledScanNotificationEventHandler ScheduledScanNotification;
        event _IScanControllerEvents_ScanCountChangedEventHandler ScanCountChanged;
    }

    /// <summary>
    /// The three V10 option delegates each take one boolean and differ only in type. Each is bound
    /// to its own event on _IScanControllerEventsV10_Event.
    /// </summary>
    public delegate void _IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler(bool bZZEnabled);

    public delegate void _IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler(bool bZZEnabled);

    public delegate void _IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler(bool bZZEnabled);

    /// <summary>
    /// Three events, each typed with one of the three boolean delegates declared above.
    /// </summary>
    [ComEventInterface(typeof(_IScanControllerEventsV10), typeof(_IScanControllerEventsV10_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV10_Event
    {
        event _IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler EnableDDSIGAggressiveModeOptionChanged;
        event _IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler EnableDDSGoodwareClassificationsOptionChanged;
        event _IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler EnableIGFiltersOverrideOptionChanged;
    }

    /// <summary>
    /// Single boolean, delivered through the V11 event interface only.
    /// </summary>
    public delegate void _IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler(bool bZZEnabled);

    [ComEventInterface(typeof(_IScanControllerEventsV11), typeof(_IScanControllerEventsV11_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV11_Event
    {
        event _IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler EnhanceShurikenAnomalyDetectionOptionChanged;
    }

    public delegate void _IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler(bool bZZEnabled);

    [ComEventInterface(typeof(_IScanControllerEventsV12), typeof(_IScanControllerEventsV12_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV12_Event
    {
        event _IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler EnableAMETestingModeOptionChanged;
    }

    /// <summary>
    /// Ten arguments. strLastScannedDate is a string while strNextScheduledScanDate is a DateTime
    /// converted from an Automation date. nLastScanStatus, lRecurringDaySetting and
    /// lLastSuccessfullScan are signed ints.
    /// </summary>
    public delegate void _IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler(_ScheduledScanEventType eType, int nLastScanStatus, string strLastScannedDate, _ScanType lLastScanType, System.DateTime strNextScheduledScanDate, _ScheduleFrequency lNextScanType, int lRecurringDaySetting, bool bIsScanMissed, bool bNeedsUpdate, int lLastSuccessfullScan);

    [ComImport, Guid("36BABBB6-6184-44EC-8109-76CBF522C9EF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV13
    {
        [DispId(1)]
        void ScheduledScanNotificationV5(_ScheduledScanEventType eType, int nLastScanStatus, string strLastScannedDate, _ScanType lLastScanType, System.DateTime strNextScheduledScanDate, _ScheduleFrequency lNextScanType, int lRecurringDaySetting, bool bIsScanMissed, bool bNeedsUpdate, int lLastSuccessfullScan);
    }

    [ComEventInterface(typeof(_IScanControllerEventsV13), typeof(_IScanControllerEventsV13_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV13_Event
    {
        event _IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler ScheduledScanNotificationV5;
    }

    /// <summary>
    /// lScanFeature is the integer of _ScanFeature; bZZEnabled is an Automation boolean.
    /// </summary>
    public delegate void _IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler(_ScanFeature lScanFeature, bool bZZEnabled);

    [ComImport, Guid("AA226B90-F6FF-4618-8AE6-1114E82CB162"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV14
    {
        [DispId(1)]
        void ScanFeatureEnabledChanged(_ScanFeature lScanFeature, bool bZZEnabled);
    }

    [ComEventInterface(typeof(_IScanControllerEventsV14), typeof(_IScanControllerEventsV14_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV14_Event
    {
        event _IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler ScanFeatureEnabledChanged;
    }

    /// <summary>
    /// Same arguments as ScheduledScanNotification with a_EowMachineName inserted as the third
    /// argument, which shifts every later argument by one position.
    /// </summary>
    public delegate void _IScanControllerEventsV2_ScheduledScanNotificationExEventHandler(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, string a_EowMachineName, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask);

    [ComImport, Guid("1097B101-1FF8-4DD8-A6C1-6C39FB2EA5D6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV2
    {
        [DispId(1)]
        void ScheduledScanNotificationEx(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, string a_EowMachineName, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask);
    }

    [ComEventInterface(typeof(_IScanControllerEventsV2), typeof(_IScanControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV2_Event
    {
        event _IScanControllerEventsV2_ScheduledScanNotificationExEventHandler ScheduledScanNotificationEx;
    }

    /// <summary>
    /// The V3 option and priority delegates differ in argument type: one boolean, one _ScanPriority
    /// enum.
    /// </summary>
    public delegate void _IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler(bool a_bEnableShuriken);

    public delegate void _IScanControllerEventsV3_ScanPriorityChangedEventHandler(_ScanPriority a_eNewScanPriority);

    [ComEventInterface(typeof(_IScanControllerEventsV3), typeof(_IScanControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV3_Event
    {
        event _IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler EnableShurikenOptionChanged;
        event _IScanControllerEventsV3_ScanPriorityChangedEventHandler ScanPriorityChanged;
    }

    /// <summary>
    /// The V4 Pup and Pum delegates each take one UInt64 and share the same layout. Only their
    /// event names tell them apart.
    /// </summary>
    public delegate void _IScanControllerEventsV4_PupDetectionCountChangedEventHandler(System.UInt64 a_ullNumDetections);

    public delegate void _IScanControllerEventsV4_PumDetectionCountChangedEventHandler(System.UInt64 a_ullNumDetections);

    [ComEventInterface(typeof(_IScanControllerEventsV4), typeof(_IScanControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV4_Event
    {
        event _IScanControllerEventsV4_PupDetectionCountChangedEventHandler PupDetectionCountChanged;
        event _IScanControllerEventsV4_PumDetectionCountChangedEventHandler PumDetectionCountChanged;
    }

    /// <summary>
    /// One boolean, passed through the V5 event interface.
    /// </summary>
    public delegate void _IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler(bool enable);

    [ComEventInterface(typeof(_IScanControllerEventsV5), typeof(_IScanControllerEventsV5_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV5_Event
    {
        event _IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler CheckForUpdatesOptionChanged;
    }

    /// <summary>
    /// The V6 delegates each take one boolean. Each is attached only to the event of its own name.
    /// </summary>
    public delegate void _IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler(bool enable);

    public delegate void _IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler(bool enable);

    [ComEventInterface(typeof(_IScanControllerEventsV6), typeof(_IScanControllerEventsV6_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV6_Event
    {
        event _IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler EnableShurikenAggressiveModeOptionChanged;
        event _IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler DisableLinkingOptionChanged;
    }

    /// <summary>
    /// The three V7 delegates share a single boolean parameter and differ only in type.
    /// </summary>
    public delegate void _IScanControllerEventsV7_EnableAMEOptionChangedEventHandler(bool enable);

    public delegate void _IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler(bool enable);

    public delegate void _IScanControllerEventsV7_DisableIGOptionChangedEventHandler(bool enable);

    [ComEventInterface(typeof(_IScanControllerEventsV7), typeof(_IScanControllerEventsV7_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV7_Event
    {
        event _IScanControllerEventsV7_EnableAMEOptionChangedEventHandler EnableAMEOptionChanged;
        event _IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler EnableDDSIGOptionChanged;
        event _IScanControllerEventsV7_DisableIGOptionChangedEventHandler DisableIGOptionChanged;
    }

    /// <summary>
    /// Nine arguments. The second and the seventh are ints, the third is a string, the fifth is a
    /// DateTime converted from an Automation date, and the last two are Automation booleans.
    /// </summary>
    public delegate void _IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler(_ScheduledScanEventType type, int on, string hint, _ScanType st, DateTime at, _ScheduleFrequency freq, int custom, bool scheduled, bool EnableNotifications);

    /// <summary>
    /// One-member dispinterface for the V4 scheduled-scan notification, with DispId 1.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV8
    {
        [DispId(1)]
        void ScheduledScanNotificationV4(_ScheduledScanEventType type, int on, string hint, _ScanType st, DateTime at, _ScheduleFrequency freq, int custom, bool scheduled, bool EnableNotifications);
    }

    [ComEventInterface(typeof(_IScanControllerEventsV8), typeof(_IScanControllerEventsV8_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV8_Event
    {
        event _IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler ScheduledScanNotificationV4;
    }

    /// <summary>
    /// One boolean argument, delivered through the V9 event interface.
    /// </summary>
    public delegate void _IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler(bool enable);

    [ComEventInterface(typeof(_IScanControllerEventsV9), typeof(_IScanControllerEventsV9_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScanControllerEventsV9_Event
    {
        event _IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler EnableDDSIGMalformedDetectionsOptionChanged;
    }

    /// <summary>
    /// processID is a uint while detectionID and actionTaken are signed ints. filePath and fileName
    /// arrive as separate strings.
    /// </summary>
    public delegate void _IScannerEvents_ThreatDetectedCallbackEventHandler(int detectionID, string threatName, int actionTaken, string threatInfo, _ScanObjectType objectType, uint processID, string filePath, string fileName);

    /// <summary>
    /// ScanState arrives as the integer of _ScanState, cast without a range check.
    /// </summary>
    public delegate void _IScannerEvents_ScanStateChangedCallbackEventHandler(_ScanState ScanState);

    /// <summary>
    /// FilesScanned and ThreatsFound are uints, so they cannot be negative. CurrentFileIndex is a
    /// signed int, and IsCurrentFileInArchive is an Automation boolean.
    /// </summary>
    public delegate void _IScannerEvents_ScanProgressCallbackEventHandler(_ScanPhase ScanPhase, uint FilesScanned, uint ThreatsFound, bool IsCurrentFileInArchive, int CurrentFileIndex, string CurrentFileName);

    /// <summary>
    /// Three DispIds under one dispinterface: detection, state change and progress.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScannerEvents
    {
        [DispId(1)]
        void ThreatDetectedCallback(int detectionID, string threatName, int actionTaken, string threatInfo, _ScanObjectType objectType, uint processID, string filePath, string fileName);
        [DispId(2)]
        void ScanStateChangedCallback(_ScanState ScanState);
        [DispId(3)]
        void ScanProgressCallback(_ScanPhase ScanPhase, uint FilesScanned, uint ThreatsFound, bool IsCurrentFileInArchive, int CurrentFileIndex, string CurrentFileName);
    }

    [ComEventInterface(typeof(_IScannerEvents), typeof(_IScannerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScannerEvents_Event
    {
        event _IScannerEvents_ThreatDetectedCallbackEventHandler ThreatDetectedCallback;
        event _IScannerEvents_ScanStateChangedCallbackEventHandler ScanStateChangedCallback;
        event _IScannerEvents_ScanProgressCallbackEventHandler ScanProgressCallback;
    }

    /// <summary>
    /// heuristicsRating and analyticsScore are doubles carried as 8-byte Automation reals. The two
    /// enums arrive as integers, and the other five arguments are strings.
    /// </summary>
    public delegate void _IScannerEventsV2_RawShurikenClassificationCallbackEventHandler([In] string objectName, [In] _ShurikenSdkClassification classification, [In] string rulesetVersion, [In] string showStopperName, [In] string category, [In] _ShurikenSdkModelType modelType, [In] double heuristicsRating, [In] double analyticsScore, [In] string statisticsHash);

    /// <summary>
    /// FileAddress and ClassificationFlags are signed ints. ObjectType is the integer of
    /// _ScanObjectType.
    /// </summary>
    public delegate void _IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler([In] string ThreatName, [In] _ScanObjectType ObjectType, [In] int FileAddress, [In] string FilePath, [In] int ClassificationFlags, [In] string configurationFilename);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScannerEventsV2
    {
        [DispId(1)]
        void RawShurikenClassificationCallback([In] string objectName, [In] _ShurikenSdkClassification classification, [In] string rulesetVersion, [In] string showStopperName, [In] string category, [In] _ShurikenSdkModelType modelType, [In] double heuristicsRating, [In] double analyticsScore, [In] string statisticsHash);
        [DispId(2)]
        void RawAMEThreatClassificationCallback([In] string ThreatName, [In] _ScanObjectType ObjectType, [In] int FileAddress, [In] string FilePath, [In] int ClassificationFlags, [In] string configurationFilename);
    }

    [ComEventInterface(typeof(_IScannerEventsV2), typeof(_IScannerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScannerEventsV2_Event
    {
        event _IScannerEventsV2_RawShurikenClassificationCallbackEventHandler RawShurikenClassificationCallback;
        event _IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler RawAMEThreatClassificationCallback;
    }

    /// <summary>
    /// Annotations comes from a SAFEARRAY of BSTR and reaches the handler as a managed string[]
    /// whose Length equals the array's element count. HexSHA256Hash is hex text, not raw bytes.
    /// </summary>
    public delegate void _IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler([In] _DDSClassification Classification, [In] string HexSHA256Hash, [In] _ScanObjectType ObjectType, [In] int Address, [In] string FilePath, [In] int ClassificationFlags, [In] string ConfigurationFilename, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] [In] string[] Annotations, [In] string Description);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScannerEventsV3
    {
        [DispId(1)]
        void RawDDSIGClassificationCallback([In] _DDSClassification Classification, [In] string HexSHA256Hash, [In] _ScanObjectType ObjectType, [In] int Address, [In] string FilePath, [In] int ClassificationFlags, [In] string ConfigurationFilename, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] [In] string[] Annotations, [In] string Description);
    }

    [ComEventInterface(typeof(_IScannerEventsV3), typeof(_IScannerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IScannerEventsV3_Event
    {
        event _IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler RawDDSIGClassificationCallback;
    }

    /// <summary>
    /// ComEventInterface ties this managed event interface to _ITelemetryControllerEvents and the
    /// provider that implements subscription to its event.
    /// </summary>
    [ComEventInterface(typeof(_ITelemetryControllerEvents), typeof(_ITelemetryControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ITelemetryControllerEvents_Event
    {
        event _ITelemetryControllerEvents_TelemetryConfigChangedEventHandler TelemetryConfigChanged;
    }

    [ComEventInterface(typeof(_ITelemetryControllerEventsV2), typeof(_ITelemetryControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ITelemetryControllerEventsV2_Event
    {
        event _ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler DomainComputersCountResponse;
    }

    [ComEventInterface(typeof(_ITelemetryControllerEventsV3), typeof(_ITelemetryControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ITelemetryControllerEventsV3_Event
    {
        event _ITelemetryControllerEventsV3_TelemetryFeatureEnabledChangedEventHandler TelemetryFeatureEnabledChanged;
    }

    /// <summary>
    /// Six events, each named after a method of _IUpdateControllerEvents, with their provider named
    /// in the attribute above.
    /// </summary>
    [ComEventInterface(typeof(_IUpdateControllerEvents), typeof(_IUpdateControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IUpdateControllerEvents_Event
    {
        event _IUpdateControllerEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        event _IUpdateControllerEvents_UpdateProgressEventHandler UpdateProgress;
        event _IUpdateControllerEvents_ControllerStateEventHandler ControllerState;
        event _IUpdateControllerEvents_UpdateAvailableEventHandler UpdateAvailable;
        event _IUpdateControllerEvents_UpdateDownloadedEventHandler UpdateDownloaded;
        event _IUpdateControllerEvents_UpdateAppliedEventHandler UpdateApplied;
    }

    /// <summary>
    /// Pairs ShutdownUI and RestartUI with the V2 update source interface and its provider.
    /// </summary>
    [ComEventInterface(typeof(_IUpdateControllerEventsV2), typeof(_IUpdateControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IUpdateControllerEventsV2_Event
    {
        event _IUpdateControllerEventsV2_ShutdownUIEventHandler ShutdownUI;
        event _IUpdateControllerEventsV2_RestartUIEventHandler RestartUI;
    }

    /// <summary>
    /// Both arguments arrive as enum integers: the connection state first, the status code second.
    /// </summary>
    public delegate void _IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler(_VPNConnectionState vpnConnectionState, _VPNStatusCode vpnStatusCode);

    /// <summary>
    /// latitude and longitude are doubles carried as 8-byte Automation reals, after three strings
    /// in the order country, region, category.
    /// </summary>
    public delegate void _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler(string country, string serverRegion, string serverCategory, double latitude, double longitude);

    public delegate void _IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler();

    public delegate void _IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler(bool isEnabled);

    public delegate void _IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler(bool isEnabled);

    /// <summary>
    /// The address arrives as dotted text, and the enum says which IP protocol it belongs to.
    /// </summary>
    public delegate void _IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler(_VPNIPAddressType vpnIpProtocol, string ipAddressDotNotation);

    public delegate void _IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler(string ipAddressDotNotation);

    public delegate void _IVPNControllerEvents_AutoConnectChangedCallbackEventHandler(bool isEnabled);

    public delegate void _IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler(bool isEnabled);

    public delegate void _IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler(string settingsString);

    /// <summary>
    /// connectionMode is an enum integer followed by country and region strings. This is a shorter,
    /// separately numbered form of the region-changed callback, with DispId 11.
    /// </summary>
    public delegate void _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler(_VPNConnectionMode connectionMode, string country, string serverRegion);

    public delegate void _IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler(_VPNDriverType vpnDriverType);

    public delegate void _IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler(bool isEnabled);

    public delegate void _IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler(_VPNAutoConnectReason autoConnectReason);

    /// <summary>
    /// secondsUntilReconnect is a ulong, so it cannot be negative and can exceed the int range.
    /// </summary>
    public delegate void _IVPNControllerEvents_ReconnectScheduledCallbackEventHandler(ulong secondsUntilReconnect);

    /// <summary>
    /// Fifteen DispIds under one IID. Each number binds one service call to one method below, so
    /// renumbering any of them misroutes that callback.
    /// </summary>
    [ComImport, Guid("0C4652FC-FA35-4394-A133-F68409776465"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IVPNControllerEvents
    {
        [DispId(1)]
        void VPNConnectionStateChangedCallback(_VPNConnectionState vpnConnectionState, _VPNStatusCode vpnStatusCode);
        /// <summary>
        /// DispId 2 takes five arguments, so in reversed dispatch order longitude is rgvarg[0] and
        /// country is rgvarg[4].
        /// </summary>
        [DispId(2)]
        void VPNSelectedServerRegionChangedCallback(string country, string serverRegion, string serverCategory, double latitude, double longitude);
        [DispId(3)]
        void VPNServerRegionListChangedCallback();
        [DispId(4)]
        void AllowLocalTrafficSettingChangedCallback(bool isEnabled);
        [DispId(5)]
        void AllowIpv6SettingChangedCallback(bool isEnabled);
        [DispId(6)]
        void SystemIPAddressChangedCallback(_VPNIPAddressType vpnIpProtocol, string ipAddressDotNotation);
        [DispId(7)]
        void DNSServerOverrideChangedCallback(string ipAddressDotNotation);
        [DispId(8)]
        void AutoConnectChangedCallback(bool isEnabled);
        [DispId(9)]
        void KillSwitchSettingChangedCallback(bool isEnabled);
        [DispId(10)]
        void VPNConnectionRulesListChangedCallback(string settingsString);
        [DispId(11)]
        void VPNSelectedServerRegionChangedCallbackV2(_VPNConnectionMode connectionMode, string country, string serverRegion);
        [DispId(12)]
        void VPNDriverTypeChangedCallback(_VPNDriverType vpnDriverType);
        [DispId(13)]
        void AutoConnectInsecureNetworksSettingsChangedCallback(bool isEnabled);
        [DispId(14)]
        void AutoConnectNotificationCallback(_VPNAutoConnectReason autoConnectReason);
        /// <summary>
        /// DispId 15 is the highest number in this interface; it carries the unsigned reconnect
        /// delay.
        /// </summary>
        [DispId(15)]
        void ReconnectScheduledCallback(ulong secondsUntilReconnect);
    }

    [ComEventInterface(typeof(_IVPNControllerEvents), typeof(_IVPNControllerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IVPNControllerEvents_Event
    {
        event _IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler VPNConnectionStateChangedCallback;
        event _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler VPNSelectedServerRegionChangedCallback;
        event _IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler VPNServerRegionListChangedCallback;
        event _IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler AllowLocalTrafficSettingChangedCallback;
        event _IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler AllowIpv6SettingChangedCallback;
        event _IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler SystemIPAddressChangedCallback;
        event _IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler DNSServerOverrideChangedCallback;
        event _IVPNControllerEvents_AutoConnectChangedCallbackEventHandler AutoConnectChangedCallback;
        event _IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler KillSwitchSettingChangedCallback;
        event _IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler VPNConnectionRulesListChangedCallback;
        event _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler VPNSelectedServerRegionChangedCallbackV2;
        event _IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler VPNDriverTypeChangedCallback;
        event _IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler AutoConnectInsecureNetworksSettingsChangedCallback;
        event _IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler AutoConnectNotificationCallback;
        event _IVPNControllerEvents_ReconnectScheduledCallbackEventHandler ReconnectScheduledCallback;
    }

    /// <summary>
    /// Single Automation boolean for the firewall notifications setting.
    /// </summary>
    public delegate void _IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler(bool enabled);

    /// <summary>
    /// The notification text is passed through unparsed.
    /// </summary>
    public delegate void _IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler(string notification);

    [ComImport, Guid("AC765BED-7B43-4A78-9958-11E3612E4B2F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IVPNControllerEventsV2
    {
        [DispId(1)]
        void FirewallNotificationsSettingChangedCallback(bool enabled);
        [DispId(2)]
        void FirewallNotificationsCallback(string notification);
    }

    [ComEventInterface(typeof(_IVPNControllerEventsV2), typeof(_IVPNControllerEventsV2_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IVPNControllerEventsV2_Event
    {
        event _IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler FirewallNotificationsSettingChangedCallback;
        event _IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler FirewallNotificationsCallback;
    }

    /// <summary>
    /// bandwidth is passed by reference, as a by-ref BSTR. A handler that assigns to it changes the
    /// value the caller sees once the call returns, unlike the by-value strings elsewhere.
    /// </summary>
    public delegate void _IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler(ref string bandwidth);

    [ComImport, Guid("44864E51-B63C-49C2-89CF-CA8F5F15564D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IVPNControllerEventsV3
    {
        /// <summary>
        /// The ref on the interface method matches the delegate above. Removing it from only one of
        /// the two would break the pairing between sink method and delegate.
        /// </summary>
        [DispId(1)]
        void BandwidthChangedCallback(ref string bandwidth);
    }

    [ComEventInterface(typeof(_IVPNControllerEventsV3), typeof(_IVPNControllerEventsV3_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IVPNControllerEventsV3_Event
    {
        event _IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler BandwidthChangedCallback;
    }

    /// <summary>
    /// Five-member dispinterface with DispIds 1 to 5, mixing no-argument, enum, string, bool and
    /// int arguments.
    /// </summary>
    [ComImport, Guid("97DA9E74-558F-4085-AE41-6A82ED12D02C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IValreTecControllerEvents
    {
        [DispId(1)]
        void ServiceStopping();
        /// <summary>
        /// global:: resolves _SCLogLevel from the root namespace, so no nearer type of the same
        /// name can shadow it.
        /// </summary>
        [DispId(2)]
        void LogLevelChanged(global::Draberia.Protection.Interop._SCLogLevel a);
        [DispId(3)]
        void LogFileChanged(string a);
        [DispId(4)]
        void DelayedStartChanged(bool a);
        [DispId(5)]
        void DelayIntervalChanged(int a);
    }

    /// <summary>
    /// Two parameterless callbacks, told apart only by DispId 1 and DispId 2.
    /// </summary>
    [ComImport, Guid("1C5B86F3-CEB8-44E3-9B83-6F6AF035E872"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IValreTecControllerEventsV2
    {
        [DispId(1)]
        void UIComponentsUpdated();
        [DispId(2)]
        void ShutdownUI();
    }

    /// <summary>
    /// Two callbacks that each take one Automation boolean, separated only by their DispIds.
    /// </summary>
    [ComImport, Guid("50538523-AA2F-40D3-9B58-DB51D5BD3D4A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IValreTecControllerEventsV3
    {
        [DispId(1)]
        void SystemPowerIdleChanged(bool a);
        [DispId(2)]
        void SystemPowerSourceChanged(bool a);
    }

    /// <summary>
    /// One boolean, mirroring DispId 1 of _IValreTecControllerEventsV4.
    /// </summary>
    public delegate void _IValreTecControllerEventsV4_SystemServerIdleChangedEventHandler(bool a);

    [ComImport, Guid("AD174136-2177-4A57-88AA-F336662EE04A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IValreTecControllerEventsV4
    {
        [DispId(1)]
        void SystemServerIdleChanged(bool a);
    }

    /// <summary>
    /// Links the V4 source interface and its provider to the single SystemServerIdleChanged event.
    /// </summary>
    [ComEventInterface(typeof(_IValreTecControllerEventsV4), typeof(_IValreTecControllerEventsV4_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IValreTecControllerEventsV4_Event
    {
        event _IValreTecControllerEventsV4_SystemServerIdleChangedEventHandler SystemServerIdleChanged;
    }
}
