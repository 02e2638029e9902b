using System;
using System.Linq;
using System.Runtime.InteropServices;

// following are the CleanController interop definitions
namespace Draberia.Protection.Interop
{
    #region Enums and Structures

    // These values indicate controller result.
    // Do not modify this enum. If modification is required, make the changes in the C++ interface definition as well
    [ComVisible(false)]
    public enum _CCErrorCode
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so CC_SUCCESSFUL is 0,
        /// CC_ERROR is 1 and CC_ERROR_ACCESS_DENIED is 2. Inserting, removing or reordering a
        /// member shifts every later value and breaks agreement with the native side, which matches
        /// on the number.
        /// </summary>
        CC_SUCCESSFUL,					// Action completed successfully.
        CC_ERROR,						// Unexpected error occurred during the action.
        CC_ERROR_ACCESS_DENIED,			// Access denied. You do not have permission to delete, restore or move infected files.
        CC_ERROR_INVALID_FILE,			// Cannot perform action on the file.
        CC_ERROR_INVALID_FOLDER,		// Cannot perform action on the folder.
        CC_ERROR_INVALID_REGISTRY_KEY,	// Cannot perform the expected action on the registry key.
        CC_ERROR_INVALID_REGISTRY_VALUE,	// Cannot perform the expected action on the registry value.
        CC_ERROR_DELETE_ON_REBOOT,		// File will be deleted on reboot.
        CC_ERROR_RENAME_ON_REBOOT,		// File will be renamed on reboot.
        CC_ERROR_CLEAN_IN_PROGRESS,		// Scan already in progress.
        CC_ERROR_CLEAN_NO_DETECTION_FILE,		// The detection file is invalid or does not exist
        CC_ERROR_CLEAN_DETECTION_FILE_VERSION,	// The detection file version is not supported
        CC_ERROR_CLEAN_ITEM_NOT_SUPPORTED,	// The clean item is not supported
        CC_ERROR_LOG_ALREADY_EXISTS,		// This log already exists and cannot be overwritten. Please delete the existing log, and call the function again.
        CC_ERROR_INVALID_LOG_FILE,			// The log file could not be accessed or created. Please specify another location. If you are trying to delete a log file that does not exist, this error is also returned.
        CC_ERROR_INVALID_PARAM,			// On of the parameters that was passed is not valid.
        CC_ERROR_QUARANTINE_ITEM_NOT_FOUND,		// The specified quarantine item was not found
        CC_ERROR_QUARANTINE_ITEM_CORRUPTED,		// The specified quarantine file is corrupted
        CC_ERROR_QUARANTINE_ENCRYPT_FAILURE,	// Failed to encrypt the quarantine file
        CC_ERROR_QUARANTINE_FILE_EXISTS,		// Found an existing file with the same name
        CC_ERROR_QUARANTINE_FULL,               // Cannot quarantine any more files, quarantine has reached its limit
        CC_ERROR_UNINSTALL,						// Another error occurred while uninstallat
        CC_ERROR_TELEMETRY_FAILED,				// Uploading telemetry failed
        CC_ERROR_TELEMETRY_NOT_ALLOWED,			// Uploading telemetry not allowed
        CC_ERROR_PENDING_CLEAN,					// Cleaning pending reboot
        CC_ERROR_INVALID_WHITELIST,				// The whitelist is not valid
        CC_ERROR_SCHEDULE_NOT_FOUND,            // The schedule is not valid
        CC_ERROR_INVALID_DOR_CONFIG_FOLDER,		// Cannot perform action on the folder.
        CC_ERROR_INVALID_DOR_FILE,				// Cannot perform action on the DOR file.
        CC_ERROR_CLEAN_NO_BLOCKED_SLIST,		// The last clean was blocked by server
        CC_ERROR_CLEAN_NOT_ALLOWED,				// The last clean was blocked because the controller may not have been started with cleaning enabled
        CC_ERROR_DOR_BLOCK_RESTORE_ALLOWLIST,   // The last restore was blocked because the item appears on a blocking allowlist
        CC_ERROR_CLEAN_NOT_PROCESSED,		    // The clean thread was unable to process one or more items
        CC_ERROR_DOR_BLOCK_RESTORE_VIRUS,    // The allowlist whitelist says it is fine, but malware heuristics reject it,
        _CC_ERROR_CODE_SUCCESS = CC_SUCCESSFUL
    }

    // These values indicate clean type.
    // Do not modify this enum. If modification is required, make the changes in the C++ interface definition as well
    [ComVisible(false)]
    public enum _ClientType
    {
        /// <summary>
        /// The values are 0 for user and 1 for administrator, and the native side receives the
        /// numbers, not the names.
        /// </summary>
        CC_CLIENT_TYPE_USER,		// A request raised by simple user
        CC_CLIENT_TYPE_ADMIN,		// A request raised by an administrator
        _CT_MBAV,
        _CT_MBAV_DOWNLOADED,
        _CT_MBAE,
        _CT_MBAC,
        _CT_SOLSALIX,
        ClientType_UI = CC_CLIENT_TYPE_USER,
        ceWMAdaptive_UI = CC_CLIENT_TYPE_USER
    }

    // These values indicate state of the clean.
    // Do not modify this enum. If modification is required, make the changes in the C++ interface definition as well
    [ComVisible(false)]
    public enum _CleanState
    {
        /// <summary>
        /// The values run from 0 to 3, and NEVER_RUN being 0 means a default-initialized value
        /// reads as never run. This state is returned through GetLastOverallCleanResult.
        /// </summary>
        CLEAN_STATE_NEVER_RUN,		// The clean has never been executed
        CLEAN_STATE_CLEAN,			// A clean has been executed and no malware was found
        CLEAN_STATE_DIRTY,			// A clean has been executed and malware was found and cleaned
        CLEAN_STATE_DIRTY_CLEAN,	    // clean process not completed fully
        CS_COMPLETED,
        CS_COMPLETED_NO_RESTART,
        CS_COMPLETED_RESTART_REQUIRED,
        CS_COMPLETED_RESTART_FAILED,
        PRODUCT_CLEANING_IN_PROGRESS,
        csCleanCompletedSuccess = CS_COMPLETED_NO_RESTART,
        csCleanCompletedSuccessSoRequiresReboot = CS_COMPLETED_RESTART_REQUIRED,
        csCleanCompletedButNeedsUserAction = CS_COMPLETED,
        csCleanFailed = CS_COMPLETED_RESTART_FAILED
    }

    // Indicates the type of object that has been quarantined.
    [ComVisible(false)]
    public enum _CCObjectType
    {
        /// <summary>
        /// FILE is 0, REGISTRY is 1 and PROCESS is 2, and the values are returned through the
        /// quarantine data calls.
        /// </summary>
        CC_OBJECT_TYPE_FILE,		// A file.
        CC_OBJECT_TYPE_REGISTRY,	// A registry key or value.
        CC_OBJECT_TYPE_PROCESS,		// A process.
        OT_REGVALUE,
        OT_FOLDER,
        OT_MODULE,
        OT_ADS,
        OT_PHYSICAL_SECTOR,
        OT_WMI,
        OT_FILE = CC_OBJECT_TYPE_FILE,
        OT_REGKEY = CC_OBJECT_TYPE_REGISTRY,
        OT_PROCESS = CC_OBJECT_TYPE_PROCESS
    }

    // This enum allows API user to distinguish a true quarantine failure from a "method, but the file was locked" failure.
    [ComVisible(false)]
    public enum _QuarantineResult
    {
        /// <summary>
        /// FAILED is 0, so a zero or default-initialized value reads as a failure, not as a
        /// success.
        /// </summary>
        CC_QUARANTINE_FAILED,			// could not quarantine the object service will do its best to remove the file on reboot
        CC_QUARANLINTE_SUCCESS,		// the object is quarantine
        CC_QUARANTINE_SCHEDULED		// the quarantine of the object will occur after a reboot
    }

    // Indicates the link between each quarantined file.
    [ComVisible(false)]
    public enum _CCLinkType
    {
        /// <summary>
        /// PARENT_FILE is 0 and LEAF is 1. The value is reported together with the parent ID in the
        /// quarantine item data.
        /// </summary>
        CC_LINK_PARENT_FILE,		// the file was being executed
        CC_LINK_LEAF				// other relationship
    }

    // These values indicate history output log type
    [ComVisible(false)]
    public enum _CCHistoryLogType
    {
        /// <summary>
        /// There is currently only one member, so every history log type reported has the value 0.
        /// </summary>
        CC_HISTORY_LOG_TYPE_JSON,		// JSON
        CCHistoryLogType_Scan,
        CCHistoryLogType_Malware,
        CCHistoryLogType_Exploit,
        CCHistoryLogType_Ransom,
        CCHistoryLogType_BlockList,
        CCHistoryLogType_Restore,
        CCHistoryLogType_Anomaly,
        CCHistoryLogType_CustomScan,
        CCHistoryLogType_OS,
        CC_HISTORY_LOG_SCAN = CCHistoryLogType_Scan,
        HISTORYLOG_SCANNER = CCHistoryLogType_Scan,
        HISTORYLOG_TYPE_SCAN = CCHistoryLogType_Scan,
        HISTORY_LOGTYPE_SCANS = CCHistoryLogType_Scan,
        HISTORY_LOG_TYPE_SCAN = CCHistoryLogType_Scan,
        OnDemandScanlog = CCHistoryLogType_Scan,
        SCAN_REPORT = CCHistoryLogType_Scan,
        CCHistoryLogType_Detection = CCHistoryLogType_Malware,
        HISTORYLOG_THREAT = CCHistoryLogType_Malware,
        HISTORY_LOG_TYPE_REALTIME = CCHistoryLogType_Malware,
        SISLOG_MALWARE = CCHistoryLogType_Malware,
        H20LT_ACTIVE_PROTECTION = CCHistoryLogType_Malware,
        EXPLOIT_BLOCK = CCHistoryLogType_Exploit,
        HISTORYLOG_EXPLOIT_REMEDIATION = CCHistoryLogType_Exploit,
        CCHistoryLogType_RansomwareThreat = CCHistoryLogType_Ransom,
        HISTORYLOG_RANSOMWARE_REMEDIATION = CCHistoryLogType_Ransom,
        SISLOG_RANSOMWARE = CCHistoryLogType_Ransom,
        H20LT_RW_CORRUPTION = CCHistoryLogType_Ransom,
        CCHistoryLogType_MaliciousSitesThreat = CCHistoryLogType_BlockList,
        HISTORYLOG_WEBSITE_BLOCK = CCHistoryLogType_BlockList,
        WEBSITE_BLOCK = CCHistoryLogType_BlockList,
        HISTORY_LOG_TYPE_WEB_PROTECTION = CCHistoryLogType_BlockList,
        H20LT_SITE_ACCESS = CCHistoryLogType_BlockList,
        HISTORYLOG_ITEMRESTORED = CCHistoryLogType_Restore,
        HISTORY_LOG_TYPE_RESTORE = CCHistoryLogType_Restore,
        HISTORY_LOG_TYPE_ANOMALY = CCHistoryLogType_Anomaly,
        HISTORY_LOG_TYPE_CUSTOM_SCAN = CCHistoryLogType_CustomScan
    }

    // This value indicates the result of whitelist search.
    // Do not change this value. If change is required, make the changes in the C++ interface definition as well
    [ComVisible(false)]
    public enum _CCWhiteListSource
    {
        /// <summary>
        /// FOUND is 0, so a default-initialized value of this type reads as listed.
        /// </summary>
        CC_IS_WHITE_LISTED_FOUND,           // File is white listed
        CC_IS_WHITE_LISTED_NOT_LISTED,      // File is not white listed
        CC_IS_WHITE_LISTED_NO_WHITELIST     // No white list available
    }

    // This value indicates the detecting component that called the
    // IsFileWhitelisted method
    [ComVisible(false)]
    public enum _CCDetectionSourceType
    {
        /// <summary>
        /// This enum is numbered from 1, unlike the others in this file, which start at 0.
        /// CC_SOURCE_CLEAN is 1, CC_SOURCE_SCANNER is 2, and so on up to CC_SOURCE_PUP at 8.
        /// Passing 0 or a default-initialized value gives no named member.
        /// </summary>
        CC_SOURCE_CLEAN = 1,        // file was detected by the Clean component
        CC_SOURCE_SCANNER,          // file was detected by the Scanner component or option
        CC_SOURCE_REALTIME,         // file was detected by the Realtime component
        CC_SOURCE_SCHEDULED_SCAN,   // file was detected by a Scheduled or UI initiated scan
        CC_SOURCE_CONTEXT_SCAN,     // file was detected by a contet menu scan"
        CC_SOURCE_CALLBACK,         // file was detected by the Callback component"
        CC_SOURCE_WFP_CALLBACK,     // file was detected by the WFP Callback component"
        CC_SOURCE_PUP,              // pup was detected "
    }

    // This value indicates the reason why scan was stopped,
    // currently used for Database Update only
    [ComVisible(false)]
    public enum _CCStopType
    {
        /// <summary>
        /// NORMAL is 0, UPDATE is 1 and SHUTDOWN is 2. These are the values passed to StopV2.
        /// </summary>
        CC_STOP_TYPE_NORMAL,
        CC_STOP_TYPE_UPDATE,
        CC_STOP_TYPE_SHUTDOWN
    }

    #endregion

    // the CC COM interface
    [ComImport,
    Guid("9BFD0661-4D6A-4607-8450-2EF79859A415"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICleanControllerV12 : ICleanControllerV11
    {
        /// <summary>
        /// Within a dual interface, the DispId and the declaration order both matter. Late-bound
        /// callers dispatch by DispId, while early-bound callers use the vtable slot, which follows
        /// the order of declaration. New members must therefore be appended at the end, never
        /// inserted between existing ones.
        /// </summary>
        [DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] String pImplDLLPath,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pDataPath,
                                 [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController,
                                 [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController,
                                 [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController,
                                 [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
                                 [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductCode,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductVersion,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductBuild);

        /// <summary>
        /// The timeout is a signed 32-bit count of milliseconds, so it can represent up to about
        /// 24.8 days (2,147,483,647 ms).
        /// </summary>
        [DispId(2)]
        void Stop([In] Int32 timeoutMs);

        /// <summary>
        /// The getter and setter share DispId 6, which is how COM expresses a property. Both
        /// directions are marshalled as a BSTR.
        /// </summary>
        [DispId(6)]
        String QuarantinePath
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The caller supplies the ignored trace IDs as a SAFEARRAY of BSTR. autoRebootUponDOR is
        /// passed as a plain bool with no explicit MarshalAs.
        /// </summary>
        [DispId(7)]
        void QueueClean([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] String pClientID, [In, MarshalAs(UnmanagedType.BStr)] String pDetectionResultsPath, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

        [DispId(8)]
        Boolean IsCleanInProgress();

        /// <summary>
        /// Each of the three values is written through an out parameter, so callers must supply
        /// storage for all three even if they need only one.
        /// </summary>
        [DispId(9)]
        void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out String ppClientID, [MarshalAs(UnmanagedType.BStr)] out String ppDetectionResultsPath);

        [DispId(10)]
        void StopCurrentClean();

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        String[] GetQuarantineItems();

        /// <summary>
        /// A failure can be reported in two ways. One is the controller code, pCCErrorCode; the
        /// other is a Win32-style number, pWinErrorCode. Check both out values rather than relying
        /// on the call returning without an exception.
        /// </summary>
        [DispId(13)]
        void DeleteQuarantineItems([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] String pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out Int32 pWinErrorCode);

        /// <summary>
        /// This uses the same dual error reporting as DeleteQuarantineItems, and the item IDs are
        /// passed as a SAFEARRAY of BSTR.
        /// </summary>
        [DispId(14)]
        void RestoreQuarantineItems([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] String pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out Int32 pWinErrorCode);

        [DispId(15)]
        void GetQuarantineItemData([In, MarshalAs(UnmanagedType.BStr)] String pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out Int32 pWinErrorCode);

        /// <summary>
        /// The out parameters arrive in a fixed order: path, type, threat ID, threat name, clean
        /// time, result, parent ID, link, then the two error codes. Callers must bind them
        /// positionally in exactly that sequence.
        /// </summary>
        [DispId(16)]
        void GetQuarantineItemDataValues([In, MarshalAs(UnmanagedType.BStr)] String pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out String ppObjectPath, out _CCObjectType pObjectType, out Int32 pThreatId, [MarshalAs(UnmanagedType.BStr)] out String ppThreatName, [MarshalAs(UnmanagedType.BStr)] out String ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out String ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out Int32 pWinErrorCode);

        [DispId(17)]
        void GetLastOverallCleanResult(out _CleanState pCleanState, out Int32 pLastErrorCode);

        [DispId(18)]
        Boolean IsDORRequired();

        [DispId(19)]
        void PrepareUpdate([In] Int32 timeoutMs);

        [DispId(20)]
        void FinishUpdate();

        /// <summary>
        /// The returned value distinguishes three outcomes: listed, not listed, and no allow-list
        /// available at all.
        /// </summary>
        [DispId(21)]
        _CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pControllerVersion,
                                             [In] Int32 RuleId,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pFilePath,
                                             [In] Boolean isRootkit);

        [DispId(22)]
        Boolean IsStartupComplete();

        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();

        /// <summary>
        /// Entries are returned as a SAFEARRAY of VT_RECORD, so HistoryEntry must keep a layout
        /// that matches the native record.
        /// </summary>
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        HistoryEntry[] GetHistoryEntries();

        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetHistoryLogContents([In, MarshalAs(UnmanagedType.BStr)] String pFilePath, [In] int schemaVersion);

        [DispId(26)]
        void DeleteHistoryLog([In, MarshalAs(UnmanagedType.BStr)] String pFilePath);

        /// <summary>
        /// The Ex form adds the MD5, SHA-1 and SHA-256 hash strings between the file path and
        /// isRootkit.
        /// </summary>
        [DispId(27)]
        _CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pControllerVersion,
                                             [In] Int32 RuleId,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pFilePath,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pMd5Hash,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pSha1Hash,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pSha256Hash,
                                             [In] Boolean isRootkit);

        /// <summary>
        /// This takes the same arguments as IsFileWhiteListedEx but returns _CCWhiteListSourceV2
        /// instead of _CCWhiteListSource.
        /// </summary>
        [DispId(28)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pControllerVersion,
                                             [In] Int32 RuleId,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pFilePath,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pMd5Hash,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pSha1Hash,
                                             [In, MarshalAs(UnmanagedType.BStr)] String pSha256Hash,
                                             [In] Boolean isRootkit);

        /// <summary>
        /// The Async variants report only a Boolean that tells whether the request was accepted.
        /// Unlike the synchronous forms, they do not return a _CCErrorCode or a Win32 code.
        /// </summary>
        [DispId(29)]
        void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] String pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pQuarantineItemsIds, out Boolean pSuccessful);

        [DispId(30)]
        void GetWhiteListStatus([In, MarshalAs(UnmanagedType.BStr)] String pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out String ppOutWhiteListData);

        /// <summary>
        /// Apart from the operation performed, this has the same contract as
        /// RestoreQuarantineItemsAsync: a single Boolean and no detailed error codes.
        /// </summary>
        [DispId(31)]
        void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] String pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pQuarantineItemsIds, out Boolean pSuccessful);

        /// <summary>
        /// The Boolean return is the completion flag. The four out values describe the resulting
        /// history log and are written as out parameters.
        /// </summary>
        [DispId(32)]
        Boolean IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out String ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out String ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out DateTime pHistoryTimestamp);

        [DispId(33)]
        void SessionLogonNotification([In] UInt32 sessionID);

        [DispId(34)]
        void ClearDORCompletedStatus();

        /// <summary>
        /// StopV2 takes the same timeout as Stop plus a _CCStopType that records why the engine is
        /// stopping.
        /// </summary>
        [DispId(35)]
        void StopV2([In] Int32 timeoutMs, [In] _CCStopType stopType);

        /// <summary>
        /// StartV2 repeats Start's arguments and adds a TelemetryController between CloudController
        /// and the product strings. Because arguments are positional, the three product strings
        /// shift one place later than in Start.
        /// </summary>
        [DispId(36)]
        void StartV2([In, MarshalAs(UnmanagedType.BStr)] String pImplDLLPath,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pDataPath,
                                 [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController,
                                 [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController,
                                 [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController,
                                 [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController,
                                 [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController,
                                 [In, MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductCode,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductVersion,
                                 [In, MarshalAs(UnmanagedType.BStr)] String pProductBuild);


        [DispId(37)]
        void RefreshQuarantineTelemetryData();

        // New functions to begin and end exporting
        [DispId(38)]
        void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out String pEnumeratorUUID, out UInt32 pNumberOfFiles);

        /// <summary>
        /// The index is unsigned. With a count of n from CreateHistoryEnumerator, the indices run
        /// from 0 to n-1, and a count of 0 leaves no valid index.
        /// </summary>
        [DispId(39)]
        void GetHistoryEntry([In, MarshalAs(UnmanagedType.BStr)] String enumeratorUUID,
                                            [In] UInt32 index,
                                            out _CCHistoryLogType pLogType,
                                            out DateTime pTimeStamp,
                                            [MarshalAs(UnmanagedType.BStr)] out String pFilePath,
                                            [MarshalAs(UnmanagedType.BStr)] out String pLogID);

        /// <summary>
        /// Pass the same enumerator ID that was used for the reads. Calling this once is required
        /// to end the enumeration that CreateHistoryEnumerator began.
        /// </summary>
        [DispId(40)]
        void DestroyHistoryEnumerator([In, MarshalAs(UnmanagedType.BStr)] String enumeratorUUID);

        /// <summary>
        /// The pruning age is an unsigned 16-bit value, so it ranges from 0 to 65535.
        /// </summary>
        [DispId(41)]
        UInt16 QuarantinePruningAge
        {
            [DispId(41)]
            get;

            [DispId(41)]
            [param: In]
            set;
        }

        [DispId(42)]
        void PruneQuarantine();

        /// <summary>
        /// The session ID and the detection results path identify what is evaluated. The ignored
        /// trace IDs are passed as a SAFEARRAY of BSTR, the same as for QueueClean.
        /// </summary>
        [DispId(43)]
        Boolean IsChromeResetPromptRequired([In] UInt32 userSessionId,
                                            [In, MarshalAs(UnmanagedType.BStr)] String pDetectionResultsPath,
                                            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] String[] pIgnoreTraceIDs);

        /// <summary>
        /// This is a read/write Boolean property sharing DispId 44, which is the same get/set
        /// pattern as QuarantinePruningAge.
        /// </summary>
        [DispId(44)]
        Boolean AllowDataCollection
        {
            [DispId(44)]
            get;

            [DispId(44)]
            [param: In]
            set;
        }

        /// <summary>
        /// The V2 form adds MD5, SHA-256, rule ID and detected time to the V1 fields. Because those
        /// are inserted part-way through, its argument positions do not line up with
        /// GetQuarantineItemDataValues.
        /// </summary>
        [DispId(45)]
        void GetQuarantineItemDataValuesV2([In, MarshalAs(UnmanagedType.BStr)] String pQuarantineItemId,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppObjectPath,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppObjectMD5,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppObjectSHA256,
                                            out _CCObjectType pObjectType,
                                            out Int32 pRuleId,
                                            out Int32 pThreatId,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppThreatName,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppDetectedTime,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppCleanTime,
                                            out _QuarantineResult pQuarantineResult,
                                            [MarshalAs(UnmanagedType.BStr)] out String ppParentID,
                                            out _CCLinkType pRelationToParent,
                                            out _CCErrorCode pCCErrorCode,
                                            out Int32 pWinErrorCode);

        [DispId(46)]
        void ScanStarted();

        [DispId(47)]
        void ScanCompleted();

        [DispId(48)]
        void ScanCancelled();
    }
}
