/*
 * Redeclares the full member set of the version-4 controller interface under a new interface ID,
 * with identical DispIds, signatures and order. Casting a COM object to this type performs a
 * QueryInterface for its IID, and the cast throws InvalidCastException if the object does not
 * support it. COM interop does not carry inherited members into a derived interface's vtable, so
 * the base members must be listed again here, in the same order, for the slot numbers to line up.
 * These declarations hide the base ones, so calls through a V5 reference bind to these.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Draberia.Protection.Interop
{
	/// <summary>
	/// Only the Guid differs from the base declaration; keeping the same flags keeps dispatch and
	/// vtable binding behaving as they do for version 4.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("FA1D4FDD-C9C8-4575-A2A1-4179C3A3473D")]
	public interface IValreTecControllerV5 : IValreTecControllerV4
	{
		/// <summary>
		/// Slot order starts here and must follow the base declaration exactly; inserting a member
		/// above this one would shift every later vtable call to the wrong native method.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Start([In, MarshalAs(UnmanagedType.BStr)] string pCoreFolderPath, [In, MarshalAs(UnmanagedType.BStr)] string pDefsFolderPath);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Stop([In] bool isShuttingDown);

		[DispId(3)]
		CleanController CleanController
		{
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

		/// <summary>
		/// DelayInterval is a 32-bit signed int on both sides, and no range or unit is enforced
		/// here, so any value, including zero or a negative one, reaches the native setter
		/// unchanged.
		/// </summary>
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

		[DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
		void NotifyUIComponentsUpdated(out uint pSessionID);

		[DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
		void ProceedWithUIUpdate([In] uint sessionID);

		[DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
		void RestartUI([In] uint sessionID);

		/// <summary>
		/// Both codes are plain 32-bit integers passed by value, and managed code does no checking
		/// before they reach the controller.
		/// </summary>
		[DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
		void FinishUpdateV2([In] int resultCode, [In] int auxCode);

		[DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareForUninstall();

		/// <summary>
		/// Name and Desc travel as BSTRs and Delay as a 32-bit int; a managed null string is
		/// marshaled as a null BSTR, and the controller decides how to handle it.
		/// </summary>
		[DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
		void SetServiceConfig([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Desc, [In] int Delay);
	}
}
