/*
 * Declares a COM-imported dual interface that .NET code uses to drive an unmanaged controller
 * object. No member has a managed body, so each call is forwarded to the COM object, either
 * through its vtable or through IDispatch using the DispId on the member. Start and StartV2 take
 * two folder paths, and Stop takes a shutdown flag. Several read-only properties hand back further
 * COM interfaces for sub-controllers, while read-write properties pass strings, booleans and
 * integers across the boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Draberia.Protection.Interop
{
	/// <summary>
	/// The Guid is the interface ID that QueryInterface uses when a runtime callable wrapper is
	/// cast to this type. FDual lets the object take both early-bound vtable calls and IDispatch
	/// calls, so member order sets the vtable slots and the DispIds set the dispatch numbers;
	/// neither can change unless the native side changes too.
	/// </summary>
	[ComImport, Guid("ABC1D1AF-23ED-4483-BDA4-90BCC21DFBDB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IValreTecControllerV4 : IValreTecControllerV3
	{
		/// <summary>
		/// Both paths are marshaled as BSTRs, the string form COM expects, so the callee receives
		/// length-prefixed wide strings.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);

		/// <summary>
		/// In a COM interface a bool marshals by default as VARIANT_BOOL, where true is -1 and
		/// false is 0, so the callee sees a 16-bit value.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Stop([In] bool isShuttingDown);

		[DispId(3)]
		CleanController CleanController
		{
			// UnmanagedType.Interface hands back the raw interface pointer wrapped in a runtime
			// callable wrapper typed as CleanController; the other controller getters below follow
			// the same pattern.
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		CloudController CloudController
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		LicenseController LicenseController
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(6)]
		LogController LogController
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispIds jump from 6 to 10 here and later skip 12, 24 and 26. These numbers must match
		/// the server's dispatch table, so renumbering to close the gaps would send late-bound
		/// calls to other members.
		/// </summary>
		[DispId(10)]
		TelemetryController TelemetryController
		{
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(11)]
		UpdateController UpdateController
		{
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(13)]
		string ProductVersion
		{
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(14)]
		string ProductBuild
		{
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareUpdate();

		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		void FinishUpdate();

		[DispId(17)]
		string AffiliateId
		{
			[DispId(17), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(18)]
		string AffiliateName
		{
			[DispId(18), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(19)]
		string ProductCode
		{
			[DispId(19), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(20)]
		string InstallDir
		{
			[DispId(20), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(21)]
		string DataDir
		{
			[DispId(21), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(22)]
		string logFile
		{
			[DispId(22), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(23)]
		_SCLogLevel LogLevel
		{
			[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(25)]
		PoliciesController PoliciesController
		{
			[DispId(25), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(27)]
		bool DelayedStart
		{
			[DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(28)]
		int DelayInterval
		{
			[DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
		void StartV2([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath, [In] bool startTray);

		[DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
		void PowerSuspendNotification();

		[DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
		void PowerResumeNotification();

		[DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
		void SessionLogonNotification([In] uint sessionID);

		/// <summary>
		/// The callee fills the out parameter, so the caller passes no initial value and reads the
		/// session ID only after the call returns without an exception.
		/// </summary>
		[DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
		void NotifyUIComponentsUpdated(out uint pSessionID);

		[DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
		void ProceedWithUIUpdate([In] uint sessionID);

		[DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
		void RestartUI([In] uint sessionID);

		[DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
		void FinishUpdateV2([In] int resultCode, [In] int auxCode);

		[DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareForUninstall();

		[DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
		void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
	}
}
