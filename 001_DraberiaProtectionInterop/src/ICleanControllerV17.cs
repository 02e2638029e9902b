/*
 * Declares the managed view of a COM dual interface through which .NET code drives a native clean
 * controller: starting and stopping it, queuing and tracking cleans, handling quarantine items,
 * checking allow-list status and reading history logs. Every member is forwarded by the runtime to
 * the native object. Strings cross as BSTRs and string arrays as SAFEARRAYs of BSTR. No method
 * preserves its signature, so a failing HRESULT from the native side surfaces as a .NET exception.
 * Some members also hand back status or handles through out parameters, such as the history
 * enumerator calls that share a UUID string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Draberia.Protection.Interop
{
	/// <summary>
	/// The GUID must equal the interface ID the native object answers to. FDual lets callers bind
	/// through the vtable as well as IDispatch, so both the member order and each DispId below must
	/// match the native type library; reordering members shifts vtable slots.
	/// </summary>
	[Guid("AB54E87D-D7DB-400E-AFF1-0182D7378E0F")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface ICleanControllerV17 : ICleanControllerV16
	{
		/// <summary>
		/// Passes an implementation path, a data path, the host's controller objects as COM
		/// interface pointers, and three product identity strings. StartV2 takes the same arguments
		/// plus a telemetry controller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		/// <summary>
		/// The timeout is a signed 32-bit millisecond count. StopV2 takes the same timeout plus a
		/// _CCStopType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Stop([In] int timeoutMs);

		/// <summary>
		/// The getter and setter share DispId 6. IDispatch tells them apart by the property-get or
		/// property-put invoke flag.
		/// </summary>
		[DispId(6)]
		string QuarantinePath
		{
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The ignore list arrives natively as a SAFEARRAY of BSTR. The bool crosses with the
		/// default COM mapping, VARIANT_BOOL, as do the other bool parameters and returns in this
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsCleanInProgress();

		/// <summary>
		/// Returns its three values only through out parameters. They have the same types
		/// QueueClean takes for client type, client ID and results path.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void StopCurrentClean();

		/// <summary>
		/// The native SAFEARRAY of BSTR is converted by the marshaler into a managed string array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetQuarantineItems();

		/// <summary>
		/// Outcome detail comes back through two out values: a _CCErrorCode and an int Windows
		/// error code. The caller has to read them after the call, because only a failing HRESULT
		/// raises an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// Takes the same argument shape as DeleteQuarantineItems, so one client identity and ID
		/// array can be passed to either.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// Fills a QuarantineData structure, whose managed layout must match the native record,
		/// along with the same two error outputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// Returns the item's fields as separate out parameters instead of a struct, then the two
		/// error outputs last.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetQuarantineItemDataValues([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, out _CCObjectType pObjectType, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLastOverallCleanResult(out _CleanState pCleanState, out int pLastErrorCode);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDORRequired();

		/// <summary>
		/// Takes a millisecond timeout; FinishUpdate takes no arguments.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareUpdate([In] int timeoutMs);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FinishUpdate();

		/// <summary>
		/// Answers with a _CCWhiteListSource value rather than a bool. The Ex form adds MD5, SHA-1
		/// and SHA-256 strings to these arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		_CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsStartupComplete();

		/// <summary>
		/// The returned interface pointer is wrapped by the runtime as a managed ILinker object.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILinker GetNewLinker();

		/// <summary>
		/// Returns a SAFEARRAY of VT_RECORD, so HistoryEntry must keep a layout that matches the
		/// native record type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
		HistoryEntry[] GetHistoryEntries();

		/// <summary>
		/// The path is paired with an int schema version, and the log contents come back as one
		/// BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHistoryLogContents([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void DeleteHistoryLog([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		_CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		/// <summary>
		/// Takes exactly the same arguments as IsFileWhiteListedEx but returns
		/// _CCWhiteListSourceV2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		_CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		/// <summary>
		/// Reports only a single success flag, with no _CCErrorCode or Windows error output like
		/// RestoreQuarantineItems has.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

		/// <summary>
		/// One BSTR goes in and one BSTR comes back through the out parameter.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetWhiteListStatus([In][MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);

		/// <summary>
		/// Shares the argument list of RestoreQuarantineItemsAsync and reports success the same
		/// way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

		/// <summary>
		/// Returns a bool and also fills four history out values. The DateTime is marshaled from an
		/// OLE Automation DATE.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out DateTime pHistoryTimestamp);

		/// <summary>
		/// The session ID is an unsigned 32-bit value.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SessionLogonNotification([In] uint sessionID);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDORCompletedStatus();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void StopV2([In] int timeoutMs, [In] _CCStopType stopType);

		/// <summary>
		/// Same as Start except for the extra TelemetryController, inserted after the cloud
		/// controller and before the product strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RefreshQuarantineTelemetryData();

		/// <summary>
		/// Opens an enumerator and returns its UUID string and a file count. GetHistoryEntry reads
		/// entries through that UUID by index, and DestroyHistoryEnumerator takes the same UUID.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);

		/// <summary>
		/// Needs the UUID from CreateHistoryEnumerator. Each entry's type, timestamp, path and log
		/// ID come back as out values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		void GetHistoryEntry([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID, [In] uint index, out _CCHistoryLogType pLogType, out DateTime pTimeStamp, [MarshalAs(UnmanagedType.BStr)] out string pFilePath, [MarshalAs(UnmanagedType.BStr)] out string pLogID);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DestroyHistoryEnumerator([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);

		/// <summary>
		/// Held as a ushort, so only values from 0 to 65535 can be set.
		/// </summary>
		[DispId(41)]
		ushort QuarantinePruningAge
		{
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PruneQuarantine();

		/// <summary>
		/// Takes the same results path and ignore-list types as QueueClean, plus an unsigned user
		/// session ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		bool IsChromeResetPromptRequired([In] uint userSessionId, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);

		[DispId(44)]
		bool AllowDataCollection
		{
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Extends GetQuarantineItemDataValues with MD5 and SHA-256 strings, a rule ID and a
		/// detected time. The two error outputs still come last.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		void GetQuarantineItemDataValuesV2([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5, [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256, out _CCObjectType pObjectType, out int pRuleId, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// ScanStarted, ScanCompleted and ScanCancelled take no arguments and return nothing.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanStarted();

		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanCompleted();

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanCancelled();

		[DispId(49)]
		bool EnableMassUnquarantine
		{
			[DispId(49)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(49)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The rules are passed as a single BSTR, and GetUserDefinedWLRules returns them as one
		/// BSTR.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUserDefinedWLRules([In][MarshalAs(UnmanagedType.BStr)] string pRulesJson);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetUserDefinedWLRules();

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearEngineClsCaches();

		/// <summary>
		/// Same call shape as GetQuarantineItemData but fills QuarantineDataV3, whose layout must
		/// match its native record.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		void GetQuarantineItemDataV3([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineDataV3 pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		void RefreshSystemPathsNotification();
	}
}
