/*
 * Declares a managed view of a COM dual interface so .NET code can drive a native update
 * controller through a runtime-callable wrapper. Through it a caller starts and stops the
 * controller, triggers update checks, queries and installs update packages, tunes database-update
 * settings, and reads message and data-file details. Each member is marked InternalCall, so calls
 * reach the native object instead of a managed body. The same DispIds also serve late-bound
 * IDispatch callers. Strings cross the boundary as BSTRs and the one array as a SAFEARRAY, and the
 * marshaler converts both in each direction.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// ComImport with this Guid makes the runtime request the interface by that IID through
	/// QueryInterface when a COM object is cast to it. If the object does not support that IID, the
	/// cast throws InvalidCastException. Vtable slots follow the order in which members are
	/// declared here, so inserting, removing or reordering members shifts every later slot and
	/// sends calls to the wrong native method.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("C3249828-A4B2-4146-A323-EA5FD2F2FC75")]
	public interface IUpdateControllerV13 : IUpdateControllerV12
	{
		/// <summary>
		/// Each string argument is passed as a BSTR that the marshaler allocates before the call
		/// and frees once the call returns. The three controller arguments are passed as COM
		/// interface pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Stop();

		/// <summary>
		/// In COM interface methods bool marshals as VARIANT_BOOL by default, so true crosses as
		/// -1. Without PreserveSig, a failing HRESULT is thrown as an exception, and pStatus is
		/// only meaningful after a successful return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, [Out] out uint pStatus);

		/// <summary>
		/// A getter-only property maps to a single propget at this DispId, so managed code cannot
		/// assign it.
		/// </summary>
		[DispId(4)]
		_UpdatePhase UpdatePhase { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
		get; }

		[DispId(5)]
		bool IsInstallerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
		get; }

		[DispId(6)]
		bool IsSdkControllerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
		get; }

		/// <summary>
		/// filePath and pNewVersion come back as BSTRs allocated by the native side. The marshaler
		/// copies them into managed strings and then frees the originals.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void GetUpdateDetails([In] _UpdatePackageType updPkgType, [Out] out bool pUpdatePending, [Out][MarshalAs(UnmanagedType.BStr)] out string filePath, [Out][MarshalAs(UnmanagedType.BStr)] out string pNewVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void InstallUpdate([In] _UpdatePackageType updatePkgType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void PrepareUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void FinishUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void UpdateComplete([In] _UpdatePackageType updatePkgType);

		/// <summary>
		/// Read-write properties use one DispId for both propput and propget, and IDispatch tells
		/// them apart by invoke kind rather than by number.
		/// </summary>
		[DispId(12)]
		uint UpdateCheckInterval { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)]
		get; }

		[DispId(13)]
		uint MaxIncrementalDBUpdates { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]
		get; }

		[DispId(14)]
		bool ForceFullDBUpdate { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)]
		get; }

		[DispId(15)]
		string ProgramVersion { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)][param: In][param: MarshalAs(UnmanagedType.BStr)]
		set; [return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		get; }

		[DispId(16)]
		string ControllersVersion { [param: In][DispId(16)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.BStr)]
		set; [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		get; }

		[DispId(17)]
		string DBClsPkgVersion { [param: In][DispId(17)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.BStr)]
		set; [DispId(17)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		get; }

		[DispId(18)]
		string DBVersion { [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)][return: MarshalAs(UnmanagedType.BStr)]
		get; }

		/// <summary>
		/// The publication date is read back as a 64-bit integer, while SetDBPublicationDate below
		/// takes a string. The two use different representations, so a value read here cannot be
		/// handed straight back to the setter.
		/// </summary>
		[DispId(19)]
		long DBPublicationDate { [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)]
		get; }

		[DispId(20)]
		bool AutoUpdateDbCls { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)]
		get; }

		[DispId(21)]
		bool AutoUpdateSdkCtlr { [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)]
		get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void SetDBPublicationDate([In][MarshalAs(UnmanagedType.BStr)] string pubDate);

		/// <summary>
		/// The result arrives through an out parameter rather than a return value, so the caller
		/// needs a local bool to receive it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void HasCheckedForDbUpdate([Out] out bool pHasCheckedForDbUpdate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void PowerSuspendNotification();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void PowerResumeNotification([In] bool wasPowerSuspendCalled);

		[DispId(26)]
		bool BetaChannelUpdates { [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)]
		get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void ReplaceUI([In] uint sessionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void SetDORPending([In] bool vbDorIsPending);

		/// <summary>
		/// The returned SAFEARRAY of VT_I4 is copied into a new managed int[]. A SAFEARRAY with a
		/// different element type fails marshaling and does not yield a partial array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		int[] GetMessageIDList();

		/// <summary>
		/// A single call fills all ten out parameters for one msgID; the IDs from GetMessageIDList
		/// have the same int type. The four string outputs are BSTRs that the marshaler converts
		/// and frees.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void GetMessageDetails([In] int msgID, [Out] out int target_id, [Out][MarshalAs(UnmanagedType.BStr)] out string content_type, [Out][MarshalAs(UnmanagedType.BStr)] out string download_url, [Out] out int cohort_id, [Out][MarshalAs(UnmanagedType.BStr)] out string start_date, [Out][MarshalAs(UnmanagedType.BStr)] out string end_date, [Out] out uint display_time, [Out] out uint frequency, [Out] out uint display_count, [Out] out bool allow_user_suppression);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void SetMinimumSupportedComponentPackageVersion([In][MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);

		[DispId(32)]
		string LastDbUpdateTimeStamp { [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)][return: MarshalAs(UnmanagedType.BStr)]
		get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		void SideLoadDatabase([In][MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);

		/// <summary>
		/// Unlike UpdateComplete, this variant also carries resultCode and auxCode, both passed by
		/// value as signed 32-bit ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void EnableGameMode();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		void DisableGameMode();

		/// <summary>
		/// The BSTR result becomes a managed string, and a null BSTR becomes a null string rather
		/// than an empty one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIrisData();

		[DispId(39)]
		bool UseStaging { [MethodImpl(MethodImplOptions.InternalCall)][DispId(39)][param: In]
		set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(39)]
		get; }

		[DispId(40)]
		string Channel { [param: In][DispId(40)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.BStr)]
		set; [DispId(40)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		void ScanStarted();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		void ScanEnded();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void DownloadIrisFile([In][MarshalAs(UnmanagedType.BStr)] string pIrisURL);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		void RemoveIrisFile([In][MarshalAs(UnmanagedType.BStr)] string pIrisURL);

		/// <summary>
		/// Without PreserveSig, the native retval becomes this bool return value. A failing HRESULT
		/// throws instead of returning false, so callers must separate errors from a plain "not
		/// found".
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		bool DoesIrisFileExist([In][MarshalAs(UnmanagedType.BStr)] string pIrisURL);
	}
}
