/*
 * Gives the scan-settings COM interface a further GUID, so casting a runtime callable wrapper to
 * this type performs a QueryInterface for that id. The cast throws InvalidCastException when the
 * native object does not answer it. The interface adds no operations. It declares each member of
 * IScanParametersV3 again with the new modifier, in the same order and with the same DispIds.
 * Early-bound calls made through an IScanParametersV4 reference therefore use this interface's own
 * vtable slots.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// The type-library flags match those on IScanParametersV3, so this interface can also be
	/// reached both by vtable and through IDispatch.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.GuidAttribute("6655E528-3168-47A4-BF82-A71E9E6AB5F7")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public interface IScanParametersV4 : global::Draberia.Protection.Interop.IScanParametersV3
	{
		/// <summary>
		/// The new modifier is needed because the runtime builds a ComImport interface's vtable
		/// only from the members declared on that interface, after the IUnknown and IDispatch
		/// slots. Without these repeats, this interface's vtable would hold none of the inherited
		/// members, and calls would land in the wrong native slots.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		/// <summary>
		/// Declaration order matters: this method has to stay second so its slot lines up with the
		/// second native method. Its return keeps the SAFEARRAY of BSTR mapping.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new global::System.String[] GetCustomScanPaths();
		/// <summary>
		/// Keeps DispId 4 and the same BSTR parameter, so callers reach the same native method
		/// whether they use this reference or one typed as IScanParametersV3.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void RemoveCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ClearCustomScanPaths();
		/// <summary>
		/// A reference typed as IScanParametersV4 binds to this redeclaration, and one typed as
		/// IScanParametersV3 binds to the inherited member. Both name DispId 6, so late-bound
		/// access is identical; early-bound access uses the slot of whichever interface the
		/// reference is typed as.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		new global::System.Boolean AutoClean
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		new global::System.Boolean AutoRestart
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Each Boolean switch keeps the DispId it has in IScanParametersV3, 6 through 14 in
		/// declaration order. The getter and setter share that id and take two slots, getter first.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		new global::System.Boolean ScanArchives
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
		new global::System.Boolean ScanExtra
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
		new global::System.Boolean ScanFileSystem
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
		new global::System.Boolean ScanMemory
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
		new global::System.Boolean ScanRegistry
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
		new global::System.Boolean ScanRootkit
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
		new global::System.Boolean ScanStartup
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
		/// The parameters keep the BSTR marshalling and order of the base declaration. If the two
		/// declarations differed, the interfaces would disagree about the native signature of the
		/// same DispId.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddClientMetadata([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleID, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleTag, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pJobID);
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetClientMetadata([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleTag, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppJobID);
		/// <summary>
		/// Last member of the interface; a new member would have to go after it, because inserting
		/// one earlier would move slots the native side already defines.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ClearExternalDetections();
    }
}
