/*
 * Declares a COM dual interface that managed code uses to drive a native clean controller through
 * the runtime's interop layer. Calls are forwarded by the runtime to the COM object behind the
 * interface. Each member carries a DispId so late-bound callers can reach it by dispatch number.
 * MarshalAs attributes fix the wire forms: strings travel as BSTRs, string arrays as SAFEARRAYs of
 * BSTR, and controller objects as interface pointers. Several operations report failure through a
 * pair of out values, a _CCErrorCode and a Windows error integer.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    /// <seealso cref="T:Draberia.Protection.Interop.ICleanControllerV3" />
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("3641B831-731C-4963-B50B-D84902285C26")]
    [ComImport]
    public interface ICleanControllerV4 : ICleanControllerV3
    {
        /// <summary>
        /// Members of a ComImport interface bind to vtable slots by declaration order, so
        /// inserting, removing or reordering members here, or the parameters of any one, misroutes
        /// early-bound calls even when every DispId stays the same.
        /// </summary>
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// The timeout crosses as a plain 32-bit integer of milliseconds with no conversion on the
        /// managed side.
        /// </summary>
        [DispId(2)]
        void Stop([In] int timeoutMs);

        /// <summary>
        /// The getter and setter share DispId 6 because a COM property get and put pair are
        /// dispatched under one id.
        /// </summary>
        [DispId(6)]
        string QuarantinePath
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// With no MarshalAs, the bool parameter marshals as a VARIANT_BOOL, the COM interop
        /// default.
        /// </summary>
        [DispId(7)]
        void QueueClean(
            [In] _ClientType clientType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pClientID, 
            [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, 
            [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, 
            [In] bool autoRebootUponDOR);

        [DispId(8)]
        bool IsCleanInProgress();

        /// <summary>
        /// The two BSTR out values are copied into managed strings and the native strings are freed
        /// by the marshaler.
        /// </summary>
        [DispId(9)]
        void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

        [DispId(10)]
        void StopCurrentClean();

        /// <summary>
        /// The SAFEARRAY of BSTR returned natively is converted into a managed string array.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();

        /// <summary>
        /// Failure details come back in pCCErrorCode and pWinErrorCode, so both must be read after
        /// the call.
        /// </summary>
        [DispId(13)]
        void DeleteQuarantineItems(
            [In] _ClientType clientType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pClientID, 
            [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, 
            out _CCErrorCode pCCErrorCode, 
            out int pWinErrorCode);

        [DispId(14)]
        void RestoreQuarantineItems(
            [In] _ClientType clientType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pClientID, 
            [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, 
            out _CCErrorCode pCCErrorCode, 
            out int pWinErrorCode);

        /// <summary>
        /// How pQuarantineData is filled depends on the QuarantineData declaration.
        /// </summary>
        [DispId(15)]
        void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

        /// <summary>
        /// Returns the item's fields as separate out values, each BSTR and enum marshaled on its
        /// own.
        /// </summary>
        [DispId(16)]
        void GetQuarantineItemDataValues(
            [In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, 
            [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, 
            out _CCObjectType pObjectType, 
            out int pThreatId, 
            [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, 
            [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, 
            out _QuarantineResult pQuarantineResult, 
            [MarshalAs(UnmanagedType.BStr)] out string ppParentID, 
            out _CCLinkType pRelationToParent, 
            out _CCErrorCode pCCErrorCode, 
            out int pWinErrorCode);

        [DispId(17)]
        void GetLastOverallCleanResult(out _CleanState pCleanState, out int pLastErrorCode);

        [DispId(18)]
        bool IsDORRequired();

        /// <summary>
        /// Like Stop, the timeout is passed in milliseconds as a 32-bit integer.
        /// </summary>
        [DispId(19)]
        void PrepareUpdate([In] int timeoutMs);

        [DispId(20)]
        void FinishUpdate();

        [DispId(21)]
        _CCWhiteListSource IsFileWhiteListed(
            [In] _CCDetectionSourceType controllerType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, 
            [In] int RuleId, 
            [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, 
            [In] bool isRootkit);

        [DispId(22)]
        bool IsStartupComplete();

        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();

        /// <summary>
        /// VT_RECORD elements are marshaled as user-defined records, so HistoryEntry's layout must
        /// match the native record.
        /// </summary>
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        HistoryEntry[] GetHistoryEntries();

        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHistoryLogContents([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);

        [DispId(26)]
        void DeleteHistoryLog([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);

        /// <summary>
        /// Takes the same inputs as IsFileWhiteListed plus the MD5, SHA-1 and SHA-256 hashes as
        /// BSTRs.
        /// </summary>
        [DispId(27)]
        _CCWhiteListSource IsFileWhiteListedEx(
            [In] _CCDetectionSourceType controllerType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, 
            [In] int RuleId, 
            [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, 
            [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, 
            [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, 
            [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, 
            [In] bool isRootkit);

        /// <summary>
        /// Has the same parameters as IsFileWhiteListedEx but returns the _CCWhiteListSourceV2
        /// enumeration.
        /// </summary>
        [DispId(28)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2(
            [In] _CCDetectionSourceType controllerType, 
            [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, 
            [In] int RuleId, 
            [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, 
            [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, 
            [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, 
            [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, 
            [In] bool isRootkit);

        /// <summary>
        /// Unlike RestoreQuarantineItems, this variant reports only a success flag, with no error
        /// codes.
        /// </summary>
        [DispId(29)]
        void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

        [DispId(30)]
        void GetWhiteListStatus([In][MarshalAs(UnmanagedType.BStr)] string pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);

        /// <summary>
        /// Unlike DeleteQuarantineItems, this variant reports only a success flag, with no error
        /// codes.
        /// </summary>
        [DispId(31)]
        void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);

        /// <summary>
        /// The DateTime out value is marshaled from an OLE DATE, the COM default for DateTime.
        /// </summary>
        [DispId(32)]
        bool IsDORCompleted([MarshalAs(UnmanagedType.BStr)] out string ppHistoryFilePath, [MarshalAs(UnmanagedType.BStr)] out string ppHistoryLogID, out _CCHistoryLogType pHistoryLogType, out System.DateTime pHistoryTimestamp);

        /// <summary>
        /// The session id is passed as an unsigned 32-bit integer.
        /// </summary>
        [DispId(33)]
        void SessionLogonNotification([In] uint sessionID);

        [DispId(34)]
        void ClearDORCompletedStatus();
    }
}
