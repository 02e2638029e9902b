/*
 * Declares a COM interface through which managed code drives a native policies controller. It
 * covers starting it with folder paths and a log controller, stopping it with a timeout, and
 * exchanging whole configuration objects. Single settings are read and written as properties.
 * Every call crosses COM to the object registered for the Guid below, and nothing here runs in
 * managed code. Callers reach members either by vtable slot, taken in declaration order, or
 * late-bound by DispId, so both the order and the numbers must match the native type.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// FDual with FDispatchable allows early binding through the vtable and late binding through
    /// IDispatch. A managed COM interface does not inherit its base interface's slots, so this
    /// Guid's vtable is laid out only from the members declared below, after the IDispatch methods.
    /// Moving, inserting or removing a member therefore shifts every later slot.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D10B0F61-43AA-40F4-9C6C-57D29CA8544E")]
    public interface IPoliciesControllerV6 : IPoliciesControllerV5
    {
        /// <summary>
        /// No member uses PreserveSig, so a failure HRESULT from the native object is thrown as an
        /// exception instead of being returned. Each string argument is marshaled as a BSTR, and a
        /// null string goes across as a null BSTR.
        /// </summary>
        [DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop([In] int timeoutMs);
		
		/// <summary>
		/// GetConfig and SetConfig move the whole settings object in one call, while the properties
		/// further down each touch one setting per call.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PoliciesConfig GetConfig();
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetConfig([In] ref PoliciesConfig pConfig);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareUpdate();
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FinishUpdate();
		
		/// <summary>
		/// The getter and setter share DispId 7. IDispatch tells them apart by invoke kind,
		/// property get versus put. In the vtable they take two consecutive slots, getter first. A
		/// bool in a COM interface marshals as a VARIANT_BOOL by default.
		/// </summary>
		[DispId(7)]
		bool WarnWhenDefsAreOutOfDate
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
			
		}
		
		[DispId(8)]
		bool TrayIconVisibility
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			set;
			
		}
		
		/// <summary>
		/// A uint crosses as an unsigned 32-bit value with no conversion, so the whole range 0 to
		/// 4294967295 reaches the native side unchanged.
		/// </summary>
		[DispId(9)]
		uint CloseNotifyTimeout
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
			
		}
		
		[DispId(10)]
		bool UserInterfaceVisibility
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
			
		}
		
		/// <summary>
		/// The getter returns a native BSTR, which the marshaler turns into a managed string and
		/// then frees.
		/// </summary>
		[DispId(11)]
		string Password
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
			
		}
		
		[DispId(12)]
		bool ShowSystemTrayNotification
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[DispId(12)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
			
		}
		
		[DispId(13)]
		uint ProxyPort
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			set;
			
		}
		
		[DispId(14)]
		string ProxyServer
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(14)]
			set;
			
		}
		
		[DispId(15)]
		bool RebootVisibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			set;
			
		}
		
		[DispId(16)]
		bool EnableContextMenu
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[param: In]
			set;
			
		}
		
		[DispId(17)]
		string DisplayLanguage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(17)]
			set;
			
		}
		
		[DispId(18)]
		bool RestrictAccess
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[param: In]
			set;
			
		}
		
		[DispId(19)]
		bool UseProxyServer
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[DispId(19)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
			
		}
		
		[DispId(20)]
		bool ProxyNeedAuth
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param: In]
			set;
			
		}
		
		[DispId(21)]
		string ProxyUserName
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(21)]
			set;
			
		}
		
		[DispId(22)]
		string ProxyPassword
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			set;
			
		}
		
		[DispId(23)]
		bool NotifyWhenFullUpdatesAvailable
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			set;
			
		}
		
		/// <summary>
		/// The bool result travels as a VARIANT_BOOL in the hidden return slot, and the HRESULT is
		/// checked first. A failing call throws instead of returning false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);
		
		[DispId(25)]
		uint ProtectedAreas
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(25)]
			set;
			
		}
		
		[DispId(26)]
		bool ExportEventLogData
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[param: In]
			set;
			
		}
		
		[DispId(27)]
		bool AutoStartService
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[param: In]
			set;
			
		}
		
		[DispId(28)]
		bool ShowRealTimeNotification
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
			
		}
		
		/// <summary>
		/// Only a getter is declared, so this property takes one vtable slot, not two. Adding a
		/// setter here would shift every later member down by one, and a call to GetConfigV2 would
		/// then land on the wrong native method.
		/// </summary>
		[DispId(29)]
		uint RealTimeNotificationWait
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			
		}
		
		/// <summary>
		/// These V2 configuration methods sit alongside GetConfig and SetConfig, and both pairs
		/// keep their own slots and DispIds.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PoliciesConfigV2 GetConfigV2();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void SetConfigV2([In] ref PoliciesConfigV2 pConfig);
		
		[DispId(32)]
		bool AutoStartServiceOverride
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			[param: In]
			set;
			
		}
		
		/// <summary>
		/// StartV2 takes the same first three arguments as Start, followed by three more BSTR
		/// strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
		
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.BStr)] string pClientData);
		
		/// <summary>
		/// Client data is stored and fetched by a client id string. The returned BSTR is copied
		/// into a managed string and then released by the marshaler.
		/// </summary>
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LoadClientData([In, MarshalAs(UnmanagedType.BStr)] string pClientID);
		
		[DispId(36)]
		bool UseAlternateURLs
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			get;
			
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(36)]
			set;
			
		}
		
		/// <summary>
		/// This is the last slot in the layout, and logLevel is passed as a plain 32-bit integer
		/// with no mapping applied on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		void LogAMessage([In] int logLevel, [In, MarshalAs(UnmanagedType.BStr)] string pLogMsg);
    }
}
