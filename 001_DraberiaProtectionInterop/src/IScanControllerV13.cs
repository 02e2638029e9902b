/*
 * Declares a COM-imported dual interface that lets managed code drive a native scan controller.
 * Through it the caller starts the controller with a set of its own controller objects, stops it,
 * manages scheduled scans and scan exclusions, switches scan options and reads or writes running
 * totals. Each member is InternalCall with no body, so the runtime forwards the call to the COM
 * object behind the interface. Early-bound calls go through vtable slots in declaration order, and
 * late-bound calls go through IDispatch using the DispId numbers. No member uses PreserveSig, so a
 * failing HRESULT is thrown as a managed exception instead of being returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// This GUID is the interface ID the runtime asks for when a COM object is cast to this type.
	/// An object that does not answer to it makes the cast throw InvalidCastException.
	/// </summary>
	[Guid("735BE2C0-5A9B-457A-A0A9-4B27FCED2817")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IScanControllerV13 : IScanControllerV12
	{
		/// <summary>
		/// Strings cross as BSTRs and each controller crosses as an interface pointer, so every
		/// controller passed must be COM-visible or already a COM object. StartV2 and StartV3 take
		/// the same leading arguments, then add a cloud controller and later the product code and
		/// build strings.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Start([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stop();

		/// <summary>
		/// The callee fills a SAFEARRAY of IUnknown. Each element arrives as a runtime-callable
		/// wrapper, or null, inside a new object array owned by the caller.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out object[] ppScanners);

		/// <summary>
		/// This call picks a scheduled scan by integer position. RemoveScheduledScanEx picks one by
		/// the string IDs that GetScheduledScanIDsV4 returns.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveScheduledScan([In] int index);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumScheduledScans(out int pNumScheduledScans);

		/// <summary>
		/// It takes a BSTR identifier, the same element type that GetScanExclusionIDs returns.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveScanExclusion([MarshalAs(UnmanagedType.BStr)] [In] string pid);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumScanExclusions(out int pNumScanExclusions);

		/// <summary>
		/// The return value is the interface's out-retval SAFEARRAY of BSTR, marshalled into a
		/// managed string array.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetScanExclusionIDs();

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearScanExclusions();

		/// <summary>
		/// The getter and setter share DispId 22, and IDispatch callers tell them apart by invoke
		/// kind (get versus put). In COM interop a bool crosses as VARIANT_BOOL, and the same holds
		/// for every flag below.
		/// </summary>
		[DispId(22)]
		bool AutoClean
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(23)]
		bool ScanArchives
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(24)]
		bool ScanExtra
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(25)]
		bool ScanRootkit
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// A ulong crosses as an unsigned 64-bit integer. Because the setter is exposed, the caller
		/// can overwrite the total as well as read it.
		/// </summary>
		[DispId(28)]
		ulong TotalScannedItems
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
		}

		[DispId(29)]
		ulong TotalThreatsDetected
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			[param: In]
			set;
		}

		/// <summary>
		/// The timeout is a plain Int32 passed by value. No unit conversion happens on the managed
		/// side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void PrepareUpdate([In] int timeoutMs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void FinishUpdate();

		/// <summary>
		/// The bool is taken from the method's out-retval slot, not from the HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		bool IsRebootNeededForInit();

		/// <summary>
		/// A DateTime out parameter is marshalled as an OLE Automation DATE. Check the paired flag
		/// before trusting the returned time.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);

		/// <summary>
		/// The flag here is named for the case where no scan is scheduled. The flag in
		/// GetNextScheduledScanTimeEx is named for the opposite case, so the sense flips when
		/// switching between the two calls.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		void RemoveScheduledScanEx([MarshalAs(UnmanagedType.BStr)] [In] string pid);

		/// <summary>
		/// This call adds a separate flag for an on-reboot schedule next to the time and the
		/// scheduled flag.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

		[DispId(42)]
		bool EnableShuriken
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			get;
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void StartV2([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface)] [In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion);

		/// <summary>
		/// This call takes no arguments. The managed side only forwards the notification.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PowerSuspendNotification();

		/// <summary>
		/// The argument tells the callee whether the matching PowerSuspendNotification call was
		/// made before this resume.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PowerResumeNotification([In] bool wasPowerSuspendCalled);

		/// <summary>
		/// This variant takes the same leading arguments as StartV2. The single version string
		/// becomes three strings: code, version and build.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		void StartV3([MarshalAs(UnmanagedType.BStr)] [In] string pImplFolderPath, [MarshalAs(UnmanagedType.BStr)] [In] string pDataPath, [MarshalAs(UnmanagedType.Interface)] [In] LogController pLogController, [MarshalAs(UnmanagedType.Interface)] [In] CleanController pCleanController, [MarshalAs(UnmanagedType.Interface)] [In] TelemetryController pTelemetryController, [MarshalAs(UnmanagedType.Interface)] [In] UpdateController pUpdateController, [MarshalAs(UnmanagedType.Interface)] [In] LicenseController pLicenseController, [MarshalAs(UnmanagedType.Interface)] [In] CloudController pCloudController, [MarshalAs(UnmanagedType.BStr)] [In] string pProductCode, [MarshalAs(UnmanagedType.BStr)] [In] string pProductVersion, [MarshalAs(UnmanagedType.BStr)] [In] string pProductBuild);

		[DispId(49)]
		ulong TotalPUPsDetected
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			get;
			[DispId(49)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(50)]
		ulong TotalPUMsDetected
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(51)]
		bool CheckForUpdatesBeforeScans
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(51)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GameModeEntered();

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GameModeExited();

		[DispId(54)]
		bool EnableShurikenAggressiveMode
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[param: In]
			set;
		}

		[DispId(55)]
		bool DisableLinking
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(56)]
		bool AllowNetworkPaths
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(57)]
		bool UseMinimalWhitelisting
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			get;
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(58)]
		bool EnableAME
		{
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(59)]
		bool EnableDDSIG
		{
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(59)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(60)]
		bool DisableIG
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			set;
		}

		/// <summary>
		/// Each returned string ID can be passed to RemoveScheduledScanEx.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetScheduledScanIDsV4();

		/// <summary>
		/// This is the last vtable slot. New members must go after it, or every early-bound call to
		/// a later slot would land on the wrong native method.
		/// </summary>
		[DispId(65)]
		bool EnableLASCache
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			set;
		}
	}
}
