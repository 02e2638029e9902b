/*
 * Declares the managed view of a dual COM clean controller. Through it, callers start the
 * controller with data paths, companion controllers and product identity. They can then queue and
 * watch cleans, list, delete and restore quarantine items, read and delete history logs, ask
 * whitelist status, bracket updates and stop it. Every member is InternalCall, so there is no
 * managed body. The CLR marshals each argument as its attributes say and forwards the call to the
 * native object, with strings as BSTR and string lists as SAFEARRAYs of BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// This GUID is the IID used when the runtime queries the native object for this interface, so
	/// changing it makes the cast fail. FDual lets clients call either through the vtable or
	/// through IDispatch with the DispIds below.
	/// </summary>
	[Guid("4F3822FA-CCD5-4934-AB6D-3382B2F91DB9")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface ICleanControllerV5 : ICleanControllerV4
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Stop([In] int timeoutMs);

		/// <summary>
		/// Getter and setter share DispId 6, since IDispatch reaches a property's get and put
		/// through one DISPID and tells them apart by the invoke flags.
		/// </summary>
		[DispId(6)]
		string QuarantinePath
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool IsCleanInProgress();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void GetCurrentCleanParameters([Out] out _ClientType pClientType, [Out][MarshalAs(UnmanagedType.BStr)] out string ppClientID, [Out][MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void StopCurrentClean();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		[DispId(12)]
		string[] GetQuarantineItems();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, [Out] out _CCErrorCode pCCErrorCode, [Out] out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, [Out] out _CCErrorCode pCCErrorCode, [Out] out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [Out] out QuarantineData pQuarantineData, [Out] out _CCErrorCode pCCErrorCode, [Out] out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void GetQuarantineItemDataValues([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [Out][MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [Out] out _CCObjectType pObjectType, [Out] out int pThreatId, [Out][MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [Out][MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, [Out] out _QuarantineResult pQuarantineResult, [Out][MarshalAs(UnmanagedType.BStr)] out string ppParentID, [Out] out _CCLinkType pRelationToParent, [Out] out _CCErrorCode pCCErrorCode, [Out] out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void GetLastOverallCleanResult([Out] out _CleanState pCleanState, [Out] out int pLastErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool IsDORRequired();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void PrepareUpdate([In] int timeoutMs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void FinishUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		_CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		bool IsStartupComplete();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(23)]
		ILinker GetNewLinker();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
		[DispId(24)]
		HistoryEntry[] GetHistoryEntries();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(25)]
		string GetHistoryLogContents([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void DeleteHistoryLog([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		_CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		_CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, [Out] out bool pSuccessful);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void GetWhiteListStatus([In][MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, [Out][MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, [Out] out bool pSuccessful);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		bool IsDORCompleted([Out][MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [Out][MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, [Out] out _CCHistoryLogType pHistoryLogType, [Out] out DateTime pHistoryTimestamp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void SessionLogonNotification([In] uint sessionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		void ClearDORCompletedStatus();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void StopV2([In] int timeoutMs, [In] _CCStopType stopType);
	}
}
