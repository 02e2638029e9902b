/*
 * Declares a dual COM interface through which managed code drives a native clean controller:
 * starting and stopping it, queueing and watching cleans, managing quarantined items, checking
 * files against its whitelist, and reading history logs. The runtime supplies every method body,
 * so each call crosses straight into the native object, with strings sent as BSTRs, string arrays
 * as SAFEARRAYs of BSTR, and failing HRESULTs surfaced as exceptions. Several members are linked
 * by the values they share: the client type and ID that queue, delete and restore calls take, the
 * UUID handle of the history enumerator, and the prepare and finish pair around updates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport with a Guid binds this type to the native interface of that IID. FDual allows
    /// calls both through the vtable and through IDispatch, and FNonExtensible states that the
    /// dispatch member set is fixed. Members inherited from the base interface take no slots in
    /// this declaration's layout. Vtable slots follow declaration order, so members must not be
    /// reordered, inserted or removed. DispIds only matter for late-bound calls.
    /// </summary>
    [ComImport]
    [Guid("D654E65A-9720-4879-BC12-0E5859EE5767")]
    [TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICleanControllerV14 : ICleanControllerV13
    {
        /// <summary>
        /// Hands the native controller two paths, five controller objects as interface pointers and
        /// three product strings. Arguments are positional, so their order must match the native
        /// signature. The method is not PreserveSig, so a failing HRESULT throws rather than coming
        /// back as a value.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Start(
            [In] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath, 
            [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, 
            [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, 
            [In] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, 
            [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
            [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductCode, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// timeoutMs is a signed 32-bit millisecond count passed unchanged. StopV2 takes the same
        /// timeout plus a stop type.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Stop([In] int timeoutMs);

        /// <summary>
        /// The getter and setter each take their own vtable slot, getter first, and both use DispId
        /// 6. The string crosses as a BSTR in both directions.
        /// </summary>
        [DispId(6)]
        string QuarantinePath
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes a client type and ID, a detection results path and a SAFEARRAY of trace IDs to
        /// ignore. The same client type and ID pair also identifies the caller in the delete and
        /// restore calls. The final flag travels as a VARIANT_BOOL, the default for bool on COM
        /// interfaces.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void QueueClean(
            [In] _ClientType clientType, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pClientID,
            [In] [MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs,
            [In] bool autoRebootUponDOR);

        /// <summary>
        /// The managed bool comes from the method's retval, so there is no separate out parameter
        /// to read.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsCleanInProgress();

        /// <summary>
        /// Returns through out parameters the same three values QueueClean accepts. The native side
        /// allocates the out BSTRs, and the marshaler frees them after turning them into managed
        /// strings.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetCurrentCleanParameters(
            [Out] out _ClientType pClientType,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppClientID,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

        /// <summary>
        /// Takes no arguments, so it acts on whatever clean the controller is running at the time
        /// of the call.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StopCurrentClean();

        /// <summary>
        /// The returned SAFEARRAY of BSTR becomes a managed string array, the same element type the
        /// delete and restore calls take as item IDs.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();
        
        /// <summary>
        /// Failure can show up in two ways. A controller error code and a Windows error code come
        /// back as out values, but a failing HRESULT throws before either can be read, so error
        /// handling must cover both. DeleteQuarantineItemsAsync takes the same inputs.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteQuarantineItems(
            [In] _ClientType clientType,
            [In] [MarshalAs(UnmanagedType.BStr)] string pClientID,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds,
            [Out] out _CCErrorCode pCCErrorCode,
            [Out] out int pWinErrorCode);

        /// <summary>
        /// Matches DeleteQuarantineItems argument for argument, so both can share calling code.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RestoreQuarantineItems(
            [In] _ClientType clientType,
            [In] [MarshalAs(UnmanagedType.BStr)] string pClientID,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds,
            [Out] out _CCErrorCode pCCErrorCode,
            [Out] out int pWinErrorCode);

        /// <summary>
        /// QuarantineData comes back as an out struct marshaled by value, so its managed layout
        /// must match the native structure field for field.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetQuarantineItemData(
            [In] [MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId,
            [Out] out QuarantineData pQuarantineData,
            [Out] out _CCErrorCode pCCErrorCode,
            [Out] out int pWinErrorCode);

        /// <summary>
        /// Returns the item's details as separate out values instead of one struct. The clean time
        /// arrives as a string, not a DateTime.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetQuarantineItemDataValues(
            [In] [MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, 
            [Out] out _CCObjectType pObjectType,
            [Out] out int pThreatId,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppThreatName,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime,
            [Out] out _QuarantineResult pQuarantineResult,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppParentID,
            [Out] out _CCLinkType pRelationToParent,
            [Out] out _CCErrorCode pCCErrorCode,
            [Out] out int pWinErrorCode);

        /// <summary>
        /// Gives an overall state and a plain int error code, both as out values.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetLastOverallCleanResult(
            [Out] out _CleanState pCleanState, 
            [Out] out int pLastErrorCode);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsDORRequired();

        /// <summary>
        /// Paired by name with FinishUpdate, which takes no arguments. The timeout is the same
        /// signed millisecond int the stop calls use.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FinishUpdate();
        
        /// <summary>
        /// Takes a detection source, a controller version, a rule ID, a file path and a rootkit
        /// flag. IsFileWhiteListedEx inserts MD5, SHA-1 and SHA-256 strings before the flag.
        /// IsFileWhiteListedExV2 takes that identical list but returns a different enum type.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        _CCWhiteListSource IsFileWhiteListed(
            [In] _CCDetectionSourceType controllerType,
            [In] [MarshalAs(UnmanagedType.BStr)] string pControllerVersion,
            [In] int RuleId,
            [In] [MarshalAs(UnmanagedType.BStr)] string pFilePath,
            [In] bool isRootkit);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsStartupComplete();

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// ILinker.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();

        /// <summary>
        /// VT_RECORD elements need HistoryEntry to be a record type whose layout matches the native
        /// record. The enumerator methods further down offer another way to read history one entry
        /// at a time.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        HistoryEntry[] GetHistoryEntries();

        /// <summary>
        /// Reads a log by file path. schemaVersion passes through as an int, and the contents come
        /// back as one BSTR.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHistoryLogContents(
            [In] [MarshalAs(UnmanagedType.BStr)] string pFilePath,
            [In] int schemaVersion);

        /// <summary>
        /// Takes a file path of the kind GetHistoryEntry and IsDORCompleted return.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteHistoryLog([In] [MarshalAs(UnmanagedType.BStr)] string pFilePath);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        _CCWhiteListSource IsFileWhiteListedEx(
            [In] _CCDetectionSourceType controllerType,
            [In] [MarshalAs(UnmanagedType.BStr)] string pControllerVersion,
            [In] int RuleId,
            [In] [MarshalAs(UnmanagedType.BStr)] string pFilePath,
            [In] [MarshalAs(UnmanagedType.BStr)] string pMd5Hash,
            [In] [MarshalAs(UnmanagedType.BStr)] string pSha1Hash,
            [In] [MarshalAs(UnmanagedType.BStr)] string pSha256Hash,
            [In] bool isRootkit);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2(
            [In] _CCDetectionSourceType controllerType, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pControllerVersion, 
            [In] int RuleId, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pFilePath,
            [In] [MarshalAs(UnmanagedType.BStr)] string pMd5Hash,
            [In] [MarshalAs(UnmanagedType.BStr)] string pSha1Hash,
            [In] [MarshalAs(UnmanagedType.BStr)] string pSha256Hash,
            [In] bool isRootkit);

        /// <summary>
        /// Unlike RestoreQuarantineItems, it reports only whether the request succeeded, with no
        /// controller or Windows error code.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RestoreQuarantineItemsAsync(
            [In] _ClientType clientType,
            [In] [MarshalAs(UnmanagedType.BStr)] string pClientID,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds,
            [Out] out bool pSuccessful);

        /// <summary>
        /// Whitelist data goes in and comes out as opaque BSTRs, and nothing here constrains their
        /// format.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetWhiteListStatus(
            [In] [MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, 
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);

        /// <summary>
        /// Takes the same inputs as DeleteQuarantineItems, and its single out flag replaces that
        /// method's two error codes.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteQuarantineItemsAsync(
            [In] _ClientType clientType, 
            [In] [MarshalAs(UnmanagedType.BStr)] string pClientID,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, 
            [Out] out bool pSuccessful);
        /// <summary>
        /// Returns a bool plus the same four values a history entry carries: path, log ID, log type
        /// and timestamp. The DateTime out is marshaled from an OLE Automation DATE, which carries
        /// no time zone.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsDORCompleted(
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, 
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID,
            [Out] out _CCHistoryLogType pHistoryLogType, 
            [Out] out DateTime pHistoryTimestamp);

        /// <summary>
        /// sessionID is an unsigned 32-bit session number passed as is.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SessionLogonNotification([In] uint sessionID);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearDORCompletedStatus();

        /// <summary>
        /// Adds a stop type after the timeout, while Stop stays for callers that pass only a
        /// timeout.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StopV2(
            [In] int timeoutMs,
            [In] _CCStopType stopType);

        /// <summary>
        /// Takes the same arguments as Start, with one more controller interface inserted before
        /// the product code. Callers moving from Start must add it in exactly that position.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartV2(
            [In] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath,
            [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath,
            [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController,
            [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController,
            [In] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController,
            [In] [MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
            [In] [MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
            [In] [MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController,
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductCode,
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion,
            [In] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RefreshQuarantineTelemetryData();

        /// <summary>
        /// The UUID string it returns is the handle GetHistoryEntry and DestroyHistoryEnumerator
        /// take, and pNumberOfFiles comes back as an unsigned count.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateHistoryEnumerator(
            [Out] [MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID,
            [Out] out uint pNumberOfFiles);

        /// <summary>
        /// Reads one entry by enumerator UUID and unsigned index. The timestamp arrives as a DATE
        /// and is converted to a DateTime.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetHistoryEntry(
            [In] [MarshalAs(UnmanagedType.BStr)] string enumeratorUUID,
            [In] uint index,
            [Out] out _CCHistoryLogType pLogType,
            [Out] out DateTime pTimeStamp,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string pFilePath,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string pLogID);

        /// <summary>
        /// Takes the UUID that CreateHistoryEnumerator handed out.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DestroyHistoryEnumerator(
            [In] [MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);
            
        /// <summary>
        /// A ushort limits the age to 0 through 65535. A larger value needs an explicit cast, which
        /// wraps it: (ushort)70000 becomes 70000 − 65536 = 4464.
        /// </summary>
        [DispId(41)]
        ushort QuarantinePruningAge
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PruneQuarantine();

        /// <summary>
        /// Takes an unsigned user session ID plus the same results path and ignore array QueueClean
        /// takes, and returns a VARIANT_BOOL answer.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsChromeResetPromptRequired(
            [In] uint userSessionId,
            [In] [MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath,
            [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);

        /// <summary>
        /// Getter and setter share DispId 44 and marshal the bool as VARIANT_BOOL.
        /// </summary>
        [DispId(44)]
        bool AllowDataCollection
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Its fifteen parameters are positional. The out values added over
        /// GetQuarantineItemDataValues are interleaved, not appended: the hashes follow the path,
        /// the rule ID precedes the threat ID, and the detected time precedes the clean time.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetQuarantineItemDataValuesV2(
            [In] [MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256,
            [Out] out _CCObjectType pObjectType,
            [Out] out int pRuleId,
            [Out] out int pThreatId,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppThreatName,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime,
            [Out] out _QuarantineResult pQuarantineResult,
            [Out] [MarshalAs(UnmanagedType.BStr)] out string ppParentID,
            [Out] out _CCLinkType pRelationToParent,
            [Out] out _CCErrorCode pCCErrorCode,
            [Out] out int pWinErrorCode);

        /// <summary>
        /// ScanStarted, ScanCompleted and ScanCancelled take no arguments and return nothing. They
        /// only notify the controller of a scan's progress.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ScanStarted();

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ScanCompleted();

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ScanCancelled();

        /// <summary>
        /// Follows the same accessor pattern as the other properties, on DispId 49.
        /// </summary>
        [DispId(49)]
        bool EnableMassUnquarantine
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The rules text crosses as a single BSTR that this interface neither parses nor checks.
        /// GetUserDefinedWLRules returns the same kind of string.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetUserDefinedWLRules([In] [MarshalAs(UnmanagedType.BStr)] string pRulesJson);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserDefinedWLRules();
    }
}
