/*
 * Declares the managed view of a COM dual interface that sets up a scan: lists of custom scan
 * paths and path patterns, boolean switches for what a scan covers and how it behaves, client
 * metadata and a scan thread count. Because the interface is ComImport and every member is an
 * InternalCall with runtime code type, the CLR supplies no bodies. Each call is forwarded to the
 * COM object, either through its vtable or, when late-bound, through IDispatch with the member's
 * DispId. The interface extends IScanParametersV8, so these members follow the base members in
 * vtable order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Draberia.Protection.Interop
{
	/// <summary>
	/// FDual lets callers bind either through the vtable or through IDispatch. For early binding,
	/// the declaration order of members must match the native vtable exactly, because inserting or
	/// reordering members shifts every later slot.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("960F2BB5-E954-45C5-97DF-A770D9D8C24B")]
	[ComImport]
	public interface IScanParametersV9 : IScanParametersV8
	{
		/// <summary>
		/// The path is passed as a BSTR. PreserveSig is not set, so a failing HRESULT from the
		/// native side surfaces as a COMException rather than a return code.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddCustomScanPath([MarshalAs(UnmanagedType.BStr), In] string pPathToScan);

		/// <summary>
		/// The native [out, retval] SAFEARRAY of VT_BSTR is converted into the managed string[]
		/// that this method returns.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetCustomScanPaths();

		/// <summary>
		/// Takes the same BSTR argument form as AddCustomScanPath. Failures surface as a
		/// COMException like the other members.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveCustomScanPath([MarshalAs(UnmanagedType.BStr), In] string pPathToScan);

		/// <summary>
		/// Takes no arguments and returns nothing, so a failing HRESULT, raised as a COMException,
		/// is the only outcome visible to the caller.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ClearCustomScanPaths();

		/// <summary>
		/// The getter and setter share DispId 6, and IDispatch tells them apart as propget and
		/// propput. In COM interop a bool marshals as VARIANT_BOOL by default, so true crosses as
		/// -1 and false as 0.
		/// </summary>
		[DispId(6)]
		bool AutoClean
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// Follows the same pattern as AutoClean: one DispId serves both accessors, and the value
		/// crosses as VARIANT_BOOL.
		/// </summary>
		[DispId(7)]
		bool AutoRestart
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(8)]
		bool ScanArchives
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(9)]
		bool ScanExtra
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(10)]
		bool ScanFileSystem
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(11)]
		bool ScanMemory
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(12)]
		bool ScanRegistry
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(13)]
		bool ScanRootkit
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(14)]
		bool ScanStartup
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// The three strings are matched by position, so swapping pScheduleID and pJobID at a call
		/// site compiles but stores the values in the wrong slots.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddClientMetadata([MarshalAs(UnmanagedType.BStr), In] string pScheduleID, [MarshalAs(UnmanagedType.BStr), In] string pScheduleTag, [MarshalAs(UnmanagedType.BStr), In] string pJobID);

		/// <summary>
		/// Returns the three values through out BSTRs, in the same order that AddClientMetadata
		/// takes them. A null BSTR from the native side comes back as a null string.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetClientMetadata([MarshalAs(UnmanagedType.BStr)] out string ppScheduleID, [MarshalAs(UnmanagedType.BStr)] out string ppScheduleTag, [MarshalAs(UnmanagedType.BStr)] out string ppJobID);

		/// <summary>
		/// Like the other void members, this only signals failure by throwing a COMException.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ClearExternalDetections();

		/// <summary>
		/// Uses a separate DispId, 21, but follows the same VARIANT_BOOL accessor pattern as the
		/// earlier switches.
		/// </summary>
		[DispId(21)]
		bool CheckForUpdates
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(22)]
		bool EnableShuriken
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(23)]
		bool EnableShurikenAggressiveMode
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(24)]
		bool DisableLinking
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// This takes an argument named as a pattern, and it is reached under DispIds 25 to 28,
		/// which are separate from the plain path methods at DispIds 2 to 5.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddCustomScanPathEx([MarshalAs(UnmanagedType.BStr), In] string pPathPattern);

		/// <summary>
		/// Returns a SAFEARRAY of BSTR as a string[], in the same way as GetCustomScanPaths.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetCustomScanPathsEx();

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveCustomScanPathEx([MarshalAs(UnmanagedType.BStr), In] string pPathPattern);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ClearCustomScanPathsEx();

		[DispId(29)]
		bool AllowNetworkPaths
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(30)]
		bool UseMinimalWhitelisting
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(31)]
		bool SendRawClassificationResults
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(32)]
		bool DisableAggressiveModeTrigger
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(33)]
		bool DisableWLCheck
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(34)]
		bool EnableAME
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(35)]
		bool EnableDDSIG
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(36)]
		bool DisableIG
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// The value is a 32-bit unsigned integer, so negative counts cannot be expressed, and an
		/// int argument needs an explicit cast.
		/// </summary>
		[DispId(45)]
		uint ScanThreadCount
		{
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}
	}
}
