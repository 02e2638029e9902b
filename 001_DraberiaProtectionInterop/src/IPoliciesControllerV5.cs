/*
 * Declares the COM interface through which managed code drives a native policies controller,
 * extending IPoliciesControllerV4 with lifecycle calls, configuration struct exchange, individual
 * setting properties and per-client data storage. The runtime supplies the implementation: each
 * call is marshaled to the native object, with strings converted to BSTRs and the log controller
 * passed as an interface pointer. Each member carries a fixed DispId, so late-bound IDispatch
 * callers reach it by number rather than by name.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{

    /// <summary>
    /// ComImport with this Guid means casting a native object to this type queries for exactly this
    /// IID, and the cast fails if the object does not support it. Member declaration order sets the
    /// vtable slots after the base interface's members, so reordering or inserting members breaks
    /// early-bound calls.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("ADCD8BEB-8924-4876-AE14-2438FF14FA17")]
    public interface IPoliciesControllerV5 : IPoliciesControllerV4
    {
        [DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController);

        [DispId(2)]
        void Stop([In] int timeoutMs);

        [DispId(3)]
        PoliciesConfig GetConfig();

        /// <summary>
        /// Passing the struct by ref sends a pointer, so the native side reads the caller's values
        /// and can write changes back into them.
        /// </summary>
        [DispId(4)]
        void SetConfig([In] ref PoliciesConfig pConfig);

        [DispId(5)]
        void PrepareUpdate();

        [DispId(6)]
        void FinishUpdate();

        /// <summary>
        /// Getter and setter share one DispId because IDispatch tells property get from put by
        /// invoke flags, not by separate numbers.
        /// </summary>
        [DispId(7)]
        bool WarnWhenDefsAreOutOfDate {[DispId(7)] get; [DispId(7)] [param: In] set;}

        [DispId(8)]
        bool TrayIconVisibility {[DispId(8)] get; [DispId(8)] [param: In] set;}

        [DispId(9)]
        uint CloseNotifyTimeout {[DispId(9)] get; [DispId(9)] [param: In] set;}

        [DispId(10)]
        bool UserInterfaceVisibility {[DispId(10)] get; [DispId(10)] [param: In] set;}

        /// <summary>
        /// A null string marshals as a null BSTR, and the returned BSTR is converted to a managed
        /// string and freed by the marshaler.
        /// </summary>
        [DispId(11)]
        string Password {[DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(11)] [param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(12)]
        bool ShowSystemTrayNotification {[DispId(12)] get; [DispId(12)] [param: In] set;}

        [DispId(13)]
        uint ProxyPort {[DispId(13)] get; [DispId(13)] [param: In] set;}

        [DispId(14)]
        string ProxyServer {[DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(15)]
        bool RebootVisibility {[DispId(15)] get; [DispId(15)] [param: In] set;}

        [DispId(16)]
        bool EnableContextMenu {[DispId(16)] get; [DispId(16)] [param: In] set;}

        [DispId(17)]
        string DisplayLanguage {[DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(17)] [param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(18)]
        bool RestrictAccess {[DispId(18)] get; [DispId(18)] [param: In] set;}

        [DispId(19)]
        bool UseProxyServer {[DispId(19)] get; [DispId(19)] [param: In] set;}

        [DispId(20)]
        bool ProxyNeedAuth {[DispId(20)] get; [DispId(20)] [param: In] set;}

        [DispId(21)]
        string ProxyUserName {[DispId(21)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(21)] [param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(22)]
        string ProxyPassword {[DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(22)] [param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(23)]
        bool NotifyWhenFullUpdatesAvailable {[DispId(23)] get; [DispId(23)] [param: In] set;}

        /// <summary>
        /// Without a MarshalAs attribute, a bool on a COM interface marshals as VARIANT_BOOL.
        /// </summary>
        [DispId(24)]
        bool CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);

        [DispId(25)]
        uint ProtectedAreas {[DispId(25)] get; [DispId(25)] [param: In] set;}

        [DispId(26)]
        bool ExportEventLogData {[DispId(26)] get; [DispId(26)] [param: In] set;}

        [DispId(27)]
        bool AutoStartService {[DispId(27)] get; [DispId(27)] [param: In] set;}

        [DispId(28)]
        bool ShowRealTimeNotification {[DispId(28)] get; [DispId(28)] [param: In] set;}

        /// <summary>
        /// Having no setter, this property has only a get slot in the vtable.
        /// </summary>
        [DispId(29)]
        uint RealTimeNotificationWait { [DispId(29)]get; }

        /// <summary>
        /// The V2 config calls take new DispIds, leaving GetConfig and SetConfig in place.
        /// </summary>
        [DispId(30)]
        PoliciesConfigV2 GetConfigV2();

        [DispId(31)]
        void SetConfigV2([In] ref PoliciesConfigV2 pConfig);

        [DispId(32)]
        bool AutoStartServiceOverride { [DispId(32)] get; [DispId(32)] [param: In] set; }

        /// <summary>
        /// Takes the same first three arguments as Start, followed by three product strings.
        /// </summary>
        [DispId(33)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, 
                     [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(34)]
        void SaveClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.BStr)] string pClientData);

        /// <summary>
        /// The client ID is the key; it is marshaled the same way as in SaveClientData.
        /// </summary>
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID);
    }
}
