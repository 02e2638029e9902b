/*
 * Declares the COM interface through which managed code drives a native clean-up engine. It covers
 * starting and stopping the engine, queuing a clean from a detection-results path, and managing
 * quarantine items. It also checks files against allow-list rules and reads clean history. Every
 * method and property accessor is bound by the runtime's COM interop layer to the native object,
 * which converts strings to BSTRs, string arrays to SafeArrays and controller objects to interface
 * pointers. Several operations appear in successive variants side by side, so callers choose the
 * variant that matches the data they need.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// The Guid is the interface ID that the runtime queries the native object for. A ComImport
	/// interface does not take its base interface's vtable slots, so every member is declared here,
	/// and declaration order, not DispId, sets the vtable layout. Reordering, inserting or removing
	/// a member shifts every later slot and sends early-bound calls to the wrong native method.
	/// FDual means the same members are also reachable through IDispatch by the DispIds below.
	/// </summary>
	[Guid("D7E996E4-8D43-41A1-B9DF-633CE3AC3BDD")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ICleanControllerV18 : ICleanControllerV17
	{
		/// <summary>
		/// Takes two paths, five controller objects passed as interface pointers, and product code,
		/// version and build strings. No PreserveSig is set, so a failing HRESULT here, as on every
		/// member, is thrown as an exception instead of being returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		/// <summary>
		/// The timeout is a signed 32-bit millisecond count; StopV2 takes the same timeout plus a
		/// stop type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		void Stop([In] int timeoutMs);

		/// <summary>
		/// Getter and setter share DispId 6 as a property get/put pair and take two consecutive
		/// vtable slots, getter first; the same holds for the other properties below.
		/// </summary>
		[DispId(6)]
		string QuarantinePath
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The ignore list goes across as a SafeArray of BSTR, and the bool is marshaled as a COM
		/// VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		bool IsCleanInProgress();

		/// <summary>
		/// The three out values have the same types as the first three QueueClean parameters:
		/// client type, client ID and detection-results path.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(9)]
		void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		void StopCurrentClean();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
		string[] GetQuarantineItems();

		/// <summary>
		/// Besides any HRESULT failure, the outcome comes back through two out values: the engine's
		/// own _CCErrorCode and a Windows error code as an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(13)]
		void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(14)]
		void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// QuarantineData is filled by value from the native side, so its field layout must match
		/// the native record exactly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(15)]
		void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// Returns the item's fields as separate out values rather than a struct; the clean time
		/// comes back as a string, not a DateTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(16)]
		void GetQuarantineItemDataValues([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, out _CCObjectType pObjectType, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(17)]
		void GetLastOverallCleanResult(out _CleanState pCleanState, out int pLastErrorCode);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(18)]
		bool IsDORRequired();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(19)]
		void PrepareUpdate([In] int timeoutMs);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void FinishUpdate();

		/// <summary>
		/// Returns a _CCWhiteListSource value for a file, given the detection source type,
		/// controller version, rule ID and whether the detection is a rootkit.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(21)]
		_CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(22)]
		bool IsStartupComplete();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(23)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILinker GetNewLinker();

		/// <summary>
		/// Elements are marshaled as VT_RECORD, so HistoryEntry's layout has to match the native
		/// record type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(24)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
		HistoryEntry[] GetHistoryEntries();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHistoryLogContents([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(26)]
		void DeleteHistoryLog([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);

		/// <summary>
		/// Same inputs as IsFileWhiteListed plus MD5, SHA-1 and SHA-256 hash strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(27)]
		_CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		/// <summary>
		/// Takes exactly the parameters of IsFileWhiteListedEx and differs only in returning
		/// _CCWhiteListSourceV2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(28)]
		_CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

		/// <summary>
		/// Unlike RestoreQuarantineItems, reports only a single success flag, with no engine or
		/// Windows error code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(29)]
		void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

		/// <summary>
		/// Passes one string in and receives one string back; the format of either string is not
		/// defined here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(30)]
		void GetWhiteListStatus([In][MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);

		/// <summary>
		/// Like RestoreQuarantineItemsAsync, reports only a success flag, unlike the error codes of
		/// DeleteQuarantineItems.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(31)]
		void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

		/// <summary>
		/// Returns a flag and also fills in history file path, log ID, log type and timestamp. The
		/// timestamp arrives as an OLE Automation DATE converted to DateTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(32)]
		bool IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out DateTime pHistoryTimestamp);

		/// <summary>
		/// Session ID is unsigned 32-bit; a negative managed int would have to be converted before
		/// the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(33)]
		void SessionLogonNotification([In] uint sessionID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(34)]
		void ClearDORCompletedStatus();

		/// <summary>
		/// Adds a _CCStopType to the Stop signature, keeping the same millisecond timeout.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(35)]
		void StopV2([In] int timeoutMs, [In] _CCStopType stopType);

		/// <summary>
		/// Same parameters as Start with a TelemetryController inserted after the CloudController,
		/// so callers moving to it must shift the product strings one position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(36)]
		void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(37)]
		void RefreshQuarantineTelemetryData();

		/// <summary>
		/// The UUID string returned here is the handle GetHistoryEntry and DestroyHistoryEnumerator
		/// take, and pNumberOfFiles gives the entry count alongside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(38)]
		void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);

		/// <summary>
		/// Reads one entry from the enumerator named by the UUID at an unsigned index; entries come
		/// back as separate out values, not as a HistoryEntry record.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(39)]
		void GetHistoryEntry([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID, [In] uint index, out _CCHistoryLogType pLogType, out DateTime pTimeStamp, [MarshalAs(UnmanagedType.BStr)] out string pFilePath, [MarshalAs(UnmanagedType.BStr)] out string pLogID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(40)]
		void DestroyHistoryEnumerator([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);

		/// <summary>
		/// A 16-bit unsigned value, so 0 through 65535 only; its unit is not defined in this
		/// interface.
		/// </summary>
		[DispId(41)]
		ushort QuarantinePruningAge
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(41)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(41)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(42)]
		void PruneQuarantine();

		/// <summary>
		/// Takes the same detection-results path and ignore list as QueueClean, scoped to one user
		/// session ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(43)]
		bool IsChromeResetPromptRequired([In] uint userSessionId, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);

		/// <summary>
		/// Boolean property pair; the bool crosses as VARIANT_BOOL like the other bool values here.
		/// </summary>
		[DispId(44)]
		bool AllowDataCollection
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(44)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(44)]
			[param: In]
			set;
		}

		/// <summary>
		/// Extends GetQuarantineItemDataValues with MD5 and SHA-256 strings, a rule ID and a
		/// detected time, all placed ahead of the fields the two methods share.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(45)]
		void GetQuarantineItemDataValuesV2([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5, [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256, out _CCObjectType pObjectType, out int pRuleId, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// ScanStarted, ScanCompleted and ScanCancelled take no arguments and return nothing, so
		/// they report scan state to the engine only through which one is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(46)]
		void ScanStarted();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(47)]
		void ScanCompleted();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(48)]
		void ScanCancelled();

		[DispId(49)]
		bool EnableMassUnquarantine
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(49)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(49)]
			[param: In]
			set;
		}

		/// <summary>
		/// Hands the rules as one JSON string; GetUserDefinedWLRules returns a string in the same
		/// form.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(50)]
		void SetUserDefinedWLRules([In][MarshalAs(UnmanagedType.BStr)] string pRulesJson);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetUserDefinedWLRules();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(52)]
		void ClearEngineClsCaches();

		/// <summary>
		/// Same out pattern as GetQuarantineItemData but fills QuarantineDataV3, whose layout must
		/// likewise match the native record.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(53)]
		void GetQuarantineItemDataV3([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineDataV3 pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

		/// <summary>
		/// Last vtable slot; any new member has to go after it so that every earlier slot keeps its
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(54)]
		void RefreshSystemPathsNotification();
	}
}
