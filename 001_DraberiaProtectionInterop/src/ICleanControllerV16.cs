/*
 * Declares the managed view of a dual COM interface through which the program drives a native
 * clean controller: starting and stopping it, queuing clean jobs, managing quarantined items,
 * checking whitelist status and reading history logs. Because it is marked ComImport and its
 * members are InternalCall, no managed code implements it, and the runtime's wrapper forwards
 * every call to the COM object. Strings cross as BSTRs and string arrays as SAFEARRAYs of BSTR,
 * converted by the marshaler in both directions. Several operations come in numbered variants that
 * extend an earlier signature. The three history-enumerator calls are tied together by a UUID
 * string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The Guid is the interface ID used when the runtime queries the COM object, so changing it
    /// makes casts to this interface fail. Since the interface is dual, the declaration order of
    /// members fixes their vtable slots after the IDispatch methods, so members must not be
    /// reordered, inserted or removed.
    /// </summary>
    [Guid("8C60F355-9BEA-465E-B1E7-F079408DECDA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ICleanControllerV16 : ICleanControllerV15
    {
        /// <summary>
        /// No PreserveSig is set, so a failing HRESULT is thrown as a COMException rather than
        /// returned. The five controller arguments are passed as COM interface pointers in the
        /// order shown.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        /// <summary>
        /// StopV2 takes the same timeout plus a _CCStopType.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] int timeoutMs);
        /// <summary>
        /// Both accessors share DispId 6. Through IDispatch the property get and put invoke flags
        /// tell them apart, and through the vtable they occupy separate slots, getter first.
        /// </summary>
        [DispId(6)]
        string QuarantinePath
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The IDs of traces to skip travel as a SAFEARRAY of BSTR. Managed bool parameters on COM
        /// interfaces are marshaled as VARIANT_BOOL by default.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsCleanInProgress();
        /// <summary>
        /// Each out BSTR is copied into a managed string and the native BSTR is freed by the
        /// marshaler.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCurrentClean();
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();
        /// <summary>
        /// The status comes back in two out values, a _CCErrorCode and an int Windows error code.
        /// These are in addition to any exception raised for a failed HRESULT, so callers need to
        /// check both.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        /// <summary>
        /// Returns the whole item as a QuarantineData struct. The Values methods below return the
        /// same kind of information as separate out parameters.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        /// <summary>
        /// The clean time comes back as a string rather than a DateTime, so callers have to parse
        /// it themselves.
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
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate([In] int timeoutMs);
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        /// <summary>
        /// The managed return value maps to the COM method's final retval parameter, so the
        /// whitelist source enum arrives directly.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStartupComplete();
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();
        /// <summary>
        /// Each element is marshaled as a user-defined record, so the HistoryEntry layout must
        /// match the record the COM side describes.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        HistoryEntry[] GetHistoryEntries();
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHistoryLogContents([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteHistoryLog([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);
        /// <summary>
        /// Same inputs as IsFileWhiteListed, with MD5, SHA-1 and SHA-256 strings inserted between
        /// the file path and isRootkit.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);
        /// <summary>
        /// Takes the same arguments as IsFileWhiteListedEx but returns _CCWhiteListSourceV2, so
        /// callers switch over that enum instead.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);
        /// <summary>
        /// Unlike RestoreQuarantineItems, this method reports only a bool success flag, with no
        /// _CCErrorCode or Windows error code.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWhiteListStatus([In][MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
        /// <summary>
        /// DateTime out parameters in COM interop arrive as OLE DATE values, which the marshaler
        /// converts to DateTime. The history file path, log ID and type are returned alongside the
        /// bool.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out DateTime pHistoryTimestamp);
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionLogonNotification([In] uint sessionID);
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearDORCompletedStatus();
        /// <summary>
        /// Takes the same timeout as Stop, plus a _CCStopType that selects how the stop is done.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopV2([In] int timeoutMs, [In] _CCStopType stopType);
        /// <summary>
        /// Has the same parameters as Start, with a TelemetryController inserted between the
        /// CloudController and the product code.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshQuarantineTelemetryData();
        /// <summary>
        /// Returns a UUID string and a file count. The UUID is the handle that GetHistoryEntry and
        /// DestroyHistoryEnumerator take.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);
        /// <summary>
        /// The entry is selected by enumerator UUID plus a uint index, so negative indexes cannot
        /// be expressed. Its timestamp arrives as a DateTime, while its path and log ID arrive as
        /// strings.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHistoryEntry([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID, [In] uint index, out _CCHistoryLogType pLogType, out DateTime pTimeStamp, [MarshalAs(UnmanagedType.BStr)] out string pFilePath, [MarshalAs(UnmanagedType.BStr)] out string pLogID);
        /// <summary>
        /// Takes the UUID returned by CreateHistoryEnumerator.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DestroyHistoryEnumerator([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);
        /// <summary>
        /// A ushort holds 0 to 65535. An unchecked cast from a larger int wraps around: for
        /// example, (ushort)70000 gives 4464.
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
        /// The detection results path and the trace IDs to ignore have the same shapes as in
        /// QueueClean. Here the call is keyed by a uint user session ID rather than a client type
        /// and ID.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsChromeResetPromptRequired([In] uint userSessionId, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);
        /// <summary>
        /// A bool property exposed through one DispId for both get and put.
        /// </summary>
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
        /// Compared with GetQuarantineItemDataValues, this adds MD5 and SHA-256 strings, a rule ID
        /// and a detected time before the clean time. All fifteen out parameters are matched by
        /// position, so callers must keep them in exactly this order.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValuesV2([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5, [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256, out _CCObjectType pObjectType, out int pRuleId, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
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
        /// The rules cross as a single BSTR. No parsing or validation of it happens on the managed
        /// side.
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
        /// Returns a QuarantineDataV3 struct and reports errors through the same pair of codes as
        /// GetQuarantineItemData.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataV3([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineDataV3 pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
    }
}
