/*
 * Declares the managed view of a native COM object. The object is started with paths, product
 * strings and controller callbacks. Cleans are queued, queried and stopped through it, and it also
 * handles quarantine items, allow-list queries, history logs and several settings exposed as
 * properties. Every member is an InternalCall stub with no managed body, so each call goes through
 * the runtime's COM interop layer to the native object. Strings cross as BSTRs and string arrays
 * as SAFEARRAYs of BSTR. Several members come in numbered or Ex variants of an earlier member that
 * take or return more data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The GUID is the interface ID used in QueryInterface, so it must equal the native IID
    /// exactly. ComImport makes the runtime wrap an existing COM object rather than implement the
    /// interface in managed code. The value 4288 is FDual | FNonExtensible | FDispatchable, so the
    /// interface can be called both through its vtable and through IDispatch.
    /// </summary>
    [Guid("0E4540C9-F666-4664-851E-128A06EF5F03")]
    [ComImport]
    [TypeLibType(4288)]
    public interface ICleanControllerV15 : ICleanControllerV14
    {
        /// <summary>
        /// For a ComImport interface, vtable slots follow the order in which members are declared
        /// here, and members of the base interface are not merged into this layout. Inserting,
        /// removing or reordering members therefore shifts every later slot and makes early-bound
        /// calls hit the wrong native method, while DispIds only govern late-bound IDispatch calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// StopV2 further down takes the same timeout plus a _CCStopType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop([In] int timeoutMs);

        /// <summary>
        /// The getter and setter share DispId 6 as propget and propput. They take two consecutive
        /// vtable slots in the order written, getter first.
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

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native side surfaces as a
        /// COMException rather than a return value. The bool is marshaled as a VARIANT_BOOL by
        /// default, and the ID list becomes a SAFEARRAY of BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsCleanInProgress();

        /// <summary>
        /// The native side allocates the three output values. The marshaler converts the BSTRs to
        /// managed strings and frees the native copies, so callers have nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCurrentClean();

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();

        /// <summary>
        /// Failure can show up in two ways: a failing HRESULT throws, while a call that returns
        /// normally can still report a problem through the _CCErrorCode and Win32 code out values.
        /// Callers must check those out values even when no exception occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        /// <summary>
        /// Every result comes back as a separate out argument. A caller must supply all eleven in
        /// this exact order, and the two error outputs work as they do for DeleteQuarantineItems.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValues([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, out _CCObjectType pObjectType, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void GetLastOverallCleanResult(out _CleanState pCleanState, out int pLastErrorCode);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDORRequired();

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate([In] int timeoutMs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void FinishUpdate();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStartupComplete();

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. The native
        /// object lives until that wrapper is released, either by garbage collection or by an
        /// explicit Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();

        /// <summary>
        /// The SAFEARRAY of VT_RECORD elements is copied into a managed HistoryEntry array, so the
        /// managed struct layout must match the native record.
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
        /// Same inputs as IsFileWhiteListed, with MD5, SHA-1 and SHA-256 hash strings added before
        /// isRootkit. IsFileWhiteListedExV2 takes identical arguments but returns
        /// _CCWhiteListSourceV2.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

        /// <summary>
        /// Unlike RestoreQuarantineItems, this variant reports only a single success flag and
        /// exposes no _CCErrorCode or Win32 code.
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
        /// The DateTime out value crosses as an OLE Automation DATE and is converted by the
        /// marshaler. The bool return is a VARIANT_BOOL.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out DateTime pHistoryTimestamp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void SessionLogonNotification([In] uint sessionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void ClearDORCompletedStatus();

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopV2([In] int timeoutMs, [In] _CCStopType stopType);

        /// <summary>
        /// Takes the same arguments as Start with an extra TelemetryController inserted before the
        /// three product strings. Positional calls written for Start cannot be switched to this
        /// method without shifting those arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshQuarantineTelemetryData();

        /// <summary>
        /// The enumerator is identified by a string UUID and reports a file count. GetHistoryEntry
        /// takes that UUID together with an index, and DestroyHistoryEnumerator takes the same
        /// UUID, so the string links all three calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void GetHistoryEntry([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID, [In] uint index, out _CCHistoryLogType pLogType, out DateTime pTimeStamp, [MarshalAs(UnmanagedType.BStr)] out string pFilePath, [MarshalAs(UnmanagedType.BStr)] out string pLogID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void DestroyHistoryEnumerator([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);

        /// <summary>
        /// The value crosses as an unsigned 16-bit integer, so it ranges from 0 to 65535. Nothing
        /// here states its unit.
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
        /// Takes a user session ID plus the same results-path and ignore-list shapes as QueueClean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        bool IsChromeResetPromptRequired([In] uint userSessionId, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);

        [DispId(44)]
        bool AllowDataCollection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }

        /// <summary>
        /// Adds MD5, SHA-256, rule ID and detected time to the outputs of
        /// GetQuarantineItemDataValues. Because they are interleaved at new positions, argument
        /// lists written for the first version cannot be reused here.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValuesV2([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5, [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256, out _CCObjectType pObjectType, out int pRuleId, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        /// <summary>
        /// ScanStarted, ScanCompleted and ScanCancelled take no arguments and return nothing. Any
        /// failure of these notifications appears only as a thrown COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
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
        /// The rules cross as a single BSTR. GetUserDefinedWLRules returns a single string of the
        /// same kind.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUserDefinedWLRules([In][MarshalAs(UnmanagedType.BStr)] string pRulesJson);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserDefinedWLRules();

        /// <summary>
        /// As the last declared member, this maps to the final vtable slot of this interface.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearEngineClsCaches();
    }
}
