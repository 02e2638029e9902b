/*
 * Declares a COM interface under its own GUID that extends IScanParametersV4 and is reached by a
 * cast that performs a QueryInterface for that id. It repeats all sixteen members of
 * IScanParametersV3 with the new modifier, in the same order and with the same DispIds, so its
 * vtable begins with the same slots. It then appends five members: a CheckForUpdates switch and a
 * second set of add, get, remove and clear calls that take path patterns instead of paths. Every
 * member is an InternalCall with no managed body, so the native object supplies all behavior.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// Uses the same dual, non-extensible, dispatchable flags as the interfaces it extends, so
	/// late-bound callers can also reach the appended members by DispId.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.GuidAttribute("7E777BB2-8526-437A-BBE2-42647DE2EC86")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public interface IScanParametersV5 : global::Draberia.Protection.Interop.IScanParametersV4
    {
        /// <summary>
        /// Starts the redeclared block: the first sixteen members have to match IScanParametersV4's
        /// order exactly, because the runtime assigns vtable slots only from this interface's own
        /// declarations.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		/// <summary>
		/// Keeps the SAFEARRAY of BSTR return mapping; changing the MarshalAs here would change how
		/// this slot's result is read, even though IScanParametersV4 keeps the earlier mapping.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new global::System.String[] GetCustomScanPaths();
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void RemoveCustomScanPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathToScan);
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ClearCustomScanPaths();
		/// <summary>
		/// The nine Boolean switches through ScanStartup keep DispIds 6 to 14 and take two slots
		/// each, getter then setter, so their order also fixes where every later member lands.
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
		/// The metadata calls keep DispIds 17 and 18 and their three-string order, matching the
		/// interfaces this one extends.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddClientMetadata([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleID, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pScheduleTag, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pJobID);
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetClientMetadata([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppScheduleTag, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out global::System.String ppJobID);
		/// <summary>
		/// Ends the redeclared block; the members below it are the ones this interface adds, and
		/// they take the slots that follow.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ClearExternalDetections();
		/// <summary>
		/// Takes DispId 21, above the highest inherited id of 20. Like the other switches, its
		/// getter and setter share the id and cross as VARIANT_BOOL. Placed after the inherited
		/// members, it fills the first two new slots.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(21)]
		global::System.Boolean CheckForUpdates
		{
			[global::System.Runtime.InteropServices.DispIdAttribute(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.InAttribute()]
			set;
		}
		/// <summary>
		/// Takes a pattern as an in-only BSTR under DispId 25. It is a separate method and DispId
		/// from AddCustomScanPath, so callers choose between the two explicitly, and the native
		/// object decides how a pattern is interpreted.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCustomScanPathEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathPattern);
		/// <summary>
		/// Returns the pattern list as a SAFEARRAY of BSTR converted to a managed string array, the
		/// same mapping GetCustomScanPaths uses.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(26)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		global::System.String[] GetCustomScanPathsEx();
		/// <summary>
		/// Pairs with AddCustomScanPathEx under DispId 27 and takes the pattern in the same BSTR
		/// form.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveCustomScanPathEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String pPathPattern);
		/// <summary>
		/// Last member and slot of the interface. Anything new has to go below it, because
		/// inserting above would shift slots that compiled callers and the native vtable already
		/// use. As with every member here, a failing HRESULT surfaces as an exception.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearCustomScanPathsEx();
    }
}
