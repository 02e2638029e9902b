/*
 * Describes to the .NET runtime a COM interface, identified by its GUID, that a native
 * scan-settings object exposes. Managed code gets the object as a runtime callable wrapper and
 * casts it to this type. ComImport and InternalCall leave no managed body, so each member call is
 * forwarded to the native implementation. The members are a path list handled by add, remove,
 * clear and get calls, nine Boolean switches exposed as properties, three strings passed in and
 * out together, and one clearing call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// FDual and FDispatchable let typed code call the object through its vtable and late-bound
	/// callers reach it through IDispatch with the DispIds below. FNonExtensible tells late-bound
	/// callers that the members listed here are the whole dispatch surface.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.GuidAttribute("7EF16D72-5906-4045-86BC-16826F6212FE")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public interface IScanParametersV3 : global::Draberia.Protection.Interop.IScanParametersV2
	{
		/// <summary>
		/// The path crosses as an in-only BSTR, and a null string reaches the server as a null
		/// BSTR. No PreserveSig is set, so a failing HRESULT from the server surfaces as an
		/// exception rather than a return value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		/// <summary>
		/// The marshaller converts the server's one-dimensional SAFEARRAY of BSTR elements into a
		/// managed string array.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		global::System.String[] GetCustomScanPaths();
		/// <summary>
		/// Takes the path in the same BSTR form as AddCustomScanPath; how it is matched against
		/// stored entries is decided on the native side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		/// <summary>
		/// Takes no arguments, so its only result is the HRESULT, which the runtime turns into an
		/// exception on failure.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearCustomScanPaths();
		/// <summary>
		/// The getter and setter share DispId 6, as IDispatch expects: a late-bound caller picks
		/// the accessor with the property-get or property-put flag, not with a separate id. In the
		/// vtable the accessors take two consecutive slots, so reordering accessors or properties
		/// shifts every later slot.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		global::System.Boolean AutoClean
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// By default a Boolean in a COM interface method crosses as a VARIANT_BOOL, in both
			// the getter's result and this setter's input-only value.
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		global::System.Boolean AutoRestart
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		global::System.Boolean ScanArchives
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		global::System.Boolean ScanExtra
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		global::System.Boolean ScanFileSystem
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		global::System.Boolean ScanMemory
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		global::System.Boolean ScanRegistry
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		global::System.Boolean ScanRootkit
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		global::System.Boolean ScanStartup
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// The three strings are separate positional BSTRs of the same type, so the compiler cannot
		/// catch swapped arguments; keep the order schedule id, schedule tag, job id.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddClientMetadata([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleID, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleTag, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pJobID);
		/// <summary>
		/// Returns three BSTRs through out parameters in the same order as AddClientMetadata takes
		/// them, and a null BSTR from the server becomes a null managed string.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetClientMetadata([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleTag, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppJobID);
		/// <summary>
		/// The DispIds skip values between groups, so each id has to match the one the native
		/// object defines rather than follow a running count.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearExternalDetections();
	}
}
