/*
 * Declares a managed view of a COM interface implemented by an unmanaged object, so .NET code can
 * call that object through the runtime's interop marshaler. The interface derives from
 * IPoliciesControllerV7 and redeclares inherited members with `new`, then adds further methods and
 * properties. Strings cross as BSTRs, bools as VARIANT_BOOLs, the log object as an interface
 * pointer, and config structs by address. No member uses PreserveSig, so a failing HRESULT becomes
 * a managed exception and each declared return type is the method's out-retval. Declaration order
 * fixes the vtable slots and DispId fixes the late-bound IDispatch route, so both must match the
 * unmanaged definition exactly.
 */
namespace Draberia.Protection.Interop
{
	/// <summary>
	/// FDual lets the object be called both through its vtable and through IDispatch, FDispatchable
	/// marks the interface as IDispatch-based, and FNonExtensible says its late-bound member set is
	/// fixed. ComImport with no InterfaceType attribute defaults to a dual interface, so the first
	/// slot here follows the seven IUnknown and IDispatch methods. The Guid is the IID the runtime
	/// passes to QueryInterface when casting a COM object to this type.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("BDCB7916-7DE8-44C8-BAF6-F1BBB3268456")]
	public interface IPoliciesControllerV8 : global::Draberia.Protection.Interop.IPoliciesControllerV7
	{
		/// <summary>
		/// For a ComImport interface, the runtime builds this interface's vtable only from members
		/// declared in its own body, so inherited members are repeated here with `new` to keep them
		/// in the slots the unmanaged object expects. Each string is marshaled as a freshly
		/// allocated BSTR, and a null string becomes a null BSTR. A managed LogController
		/// implementation is handed over through a COM-callable wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void Start([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LogController pLogController);

		/// <summary>
		/// timeoutMs is a signed 32-bit value passed by value with no checks on this side. Zero or
		/// negative values reach the object unchanged, and it alone decides what they mean.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Stop([global::System.Runtime.InteropServices.In] int timeoutMs);

		/// <summary>
		/// The struct comes back through the retval pointer and is copied into a managed value.
		/// Editing the returned copy has no effect on the object until it is passed back through
		/// SetConfig.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::Draberia.Protection.Interop.PoliciesConfig GetConfig();

		/// <summary>
		/// The struct is passed by address, so the callee reads the caller's storage in its
		/// unmanaged layout. [In] tells the marshaler the argument is input to the callee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void SetConfig([global::System.Runtime.InteropServices.In] ref global::Draberia.Protection.Interop.PoliciesConfig pConfig);

		/// <summary>
		/// Neither this method nor FinishUpdate takes arguments or returns data. The caller's only
		/// feedback is whether the call throws an exception mapped from the failing HRESULT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(5)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void PrepareUpdate();

		[global::System.Runtime.InteropServices.DispId(6)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FinishUpdate();

		/// <summary>
		/// The property's getter and setter share this DispId. Late-bound IDispatch callers tell
		/// them apart by the property-get and property-put invoke flags, while vtable callers use
		/// two separate slots, getter first.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7)]
		new bool WarnWhenDefsAreOutOfDate
		{
			// A bool in a COM interface marshals as VARIANT_BOOL by default, and any nonzero value
			// read back converts to true.
			[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// On assignment, true is sent as VARIANT_TRUE (-1) and false as VARIANT_FALSE (0).
			[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(8)]
		new bool TrayIconVisibility
		{
			[global::System.Runtime.InteropServices.DispId(8)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(8)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// A uint crosses as an unsigned 32-bit value with no range check. For example, assigning
		/// unchecked((uint)-1) sends 4294967295.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(9)]
		new uint CloseNotifyTimeout
		{
			// Reading the value only copies it, so later changes inside the object are seen only
			// by reading it again.
			[global::System.Runtime.InteropServices.DispId(9)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(9)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(10)]
		new bool UserInterfaceVisibility
		{
			[global::System.Runtime.InteropServices.DispId(10)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(10)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Unlike the bool and uint properties, this one and the other string properties carry an
		/// explicit BStr marshaling on both accessors.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(11)]
		new string Password
		{
			// The returned BSTR is copied into a new managed string and then freed by the
			// marshaler. A null BSTR comes back as a null string.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(11)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The value is copied into a new BSTR for the call, and null is sent as a null BSTR.
			[global::System.Runtime.InteropServices.DispId(11)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(12)]
		new bool ShowSystemTrayNotification
		{
			[global::System.Runtime.InteropServices.DispId(12)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(12)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Nothing here limits the port to 0–65535. For example, 70000 fits in a uint and reaches
		/// the object unchanged.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(13)]
		new uint ProxyPort
		{
			[global::System.Runtime.InteropServices.DispId(13)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(13)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// This setter and the other string setters copy the managed string into a BSTR for the
		/// duration of the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(14)]
		new string ProxyServer
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(14)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(14)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(15)]
		new bool RebootVisibility
		{
			[global::System.Runtime.InteropServices.DispId(15)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(15)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(16)]
		new bool EnableContextMenu
		{
			[global::System.Runtime.InteropServices.DispId(16)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(16)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The value crosses as an arbitrary BSTR, and no format is checked on the managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17)]
		new string DisplayLanguage
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(17)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(17)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(18)]
		new bool RestrictAccess
		{
			[global::System.Runtime.InteropServices.DispId(18)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(18)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(19)]
		new bool UseProxyServer
		{
			[global::System.Runtime.InteropServices.DispId(19)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(19)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(20)]
		new bool ProxyNeedAuth
		{
			[global::System.Runtime.InteropServices.DispId(20)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(20)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(21)]
		new string ProxyUserName
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(21)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(21)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(22)]
		new string ProxyPassword
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.InteropServices.DispId(22)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(22)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(23)]
		new bool NotifyWhenFullUpdatesAvailable
		{
			[global::System.Runtime.InteropServices.DispId(23)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(23)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The parameter shares the name Password with the property at DispId 11; within this
		/// signature the name refers only to the argument. The result is a VARIANT_BOOL converted
		/// to bool, and a failing HRESULT throws instead of returning false.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(24)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new bool CheckPassword([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);

		/// <summary>
		/// Like the other uint members, this is passed as a raw 32-bit unsigned value with no
		/// validation in the declaration.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(25)]
		new uint ProtectedAreas
		{
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(26)]
		new bool ExportEventLogData
		{
			[global::System.Runtime.InteropServices.DispId(26)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(26)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(27)]
		new bool AutoStartService
		{
			[global::System.Runtime.InteropServices.DispId(27)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(27)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(28)]
		new bool ShowRealTimeNotification
		{
			[global::System.Runtime.InteropServices.DispId(28)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(28)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so this property takes a single vtable slot here. Managed
		/// code cannot assign it through this interface, because an assignment will not compile.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(29)]
		new uint RealTimeNotificationWait
		{
			[global::System.Runtime.InteropServices.DispId(29)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The newer struct type is returned by value through retval in the same way as GetConfig.
		/// Its slot comes after the earlier members because of its declaration position.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(30)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new global::Draberia.Protection.Interop.PoliciesConfigV2 GetConfigV2();

		/// <summary>
		/// The struct is passed by address with [In], like SetConfig. Use SetConfigV2 with the
		/// struct GetConfigV2 returns, and SetConfig with the one GetConfig returns, since the two
		/// struct types are distinct.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(31)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new void SetConfigV2([global::System.Runtime.InteropServices.In] ref global::Draberia.Protection.Interop.PoliciesConfigV2 pConfig);

		[global::System.Runtime.InteropServices.DispId(32)]
		new bool AutoStartServiceOverride
		{
			[global::System.Runtime.InteropServices.DispId(32)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(32)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The first three parameters match Start in type and marshaling, and three more BSTR
		/// strings follow. Because this member is declared here without `new`, its slot follows
		/// AutoStartServiceOverride in this interface's vtable.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(33)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void StartV2([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LogController pLogController, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);

		/// <summary>
		/// Both arguments are copied into BSTRs, and a null string becomes a null BSTR. The call
		/// returns nothing, so failure shows only as an exception.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(34)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SaveClientData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientData);

		/// <summary>
		/// The returned BSTR is copied into a managed string and freed by the marshaler. If the
		/// object returns a null BSTR, the caller receives null.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(35)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string LoadClientData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID);

		/// <summary>
		/// This property's getter and setter take consecutive vtable slots after LoadClientData,
		/// and IDispatch callers reach both through DispId 36.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(36)]
		bool UseAlternateURLs
		{
			[global::System.Runtime.InteropServices.DispId(36)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(36)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// logLevel is a signed 32-bit value passed as-is with no range check, and pLogMsg crosses
		/// as a BSTR copy.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(37)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void LogAMessage([global::System.Runtime.InteropServices.In] int logLevel, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pLogMsg);

		/// <summary>
		/// This is the last declared member, so its accessors occupy the final slots of the vtable.
		/// Adding members after it leaves every earlier slot unchanged, while inserting or
		/// reordering members above it shifts later slots and calls would land on the wrong
		/// unmanaged methods.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(38)]
		bool TamperProtection
		{
			// The getter reads the current value through its own vtable slot, converting the
			// VARIANT_BOOL result to bool.
			[global::System.Runtime.InteropServices.DispId(38)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(38)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
	}
}
