/*
 * Declares the managed view of a COM dual interface for a cleaning controller, so managed code can
 * call a native COM object through the runtime's COM interop. No member has a body: ComImport
 * together with InternalCall makes the runtime forward each call to the underlying COM object.
 * Strings are marshaled as BSTRs and string lists as SAFEARRAYs of BSTR. Start receives data
 * paths, product details and five controller objects. The other members queue and query cleans,
 * manage quarantine items and history logs, and check whether files are whitelisted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The GUID is the interface ID used to query the COM object, so it must match the native
    /// interface exactly. The dual and dispatchable flags let callers also reach these members
    /// late-bound through IDispatch, using the DispId values.
    /// </summary>
    [Guid("A0101B90-FD0B-40CF-90E4-33650F09A80F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), ComImport]
    public interface ICleanControllerV3 : ICleanControllerV2
    {
        /// <summary>
        /// The five controller objects cross as COM interface pointers, and the remaining five
        /// arguments cross as BSTRs.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In, MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        /// <summary>
        /// Member signatures show no HRESULT because PreserveSig is not set. A failing HRESULT from
        /// any member here is therefore raised as a COMException instead of being returned.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] int timeoutMs);
        /// <summary>
        /// The getter and setter share DispId 6, as the get and put of a COM property use the same
        /// dispatch ID and differ only by invoke kind.
        /// </summary>
        [DispId(6)]
        string QuarantinePath
        {
            [DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// pIgnoreTraceIDs is marshaled as a SAFEARRAY of BSTR. autoRebootUponDOR, like the bool
        /// results elsewhere, marshals as VARIANT_BOOL, which is the default for bool on COM
        /// interface methods.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QueueClean([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsCleanInProgress();
        /// <summary>
        /// Results come back through three out parameters rather than a return value. The marshaler
        /// converts each returned BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCurrentClean();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();
        /// <summary>
        /// Failures specific to this operation come back in two out values, a _CCErrorCode and a
        /// Windows error code, separately from the HRESULT. A call that returns without an
        /// exception therefore still needs both values read to learn the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void DeleteQuarantineItems([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreQuarantineItems([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void GetQuarantineItemData([In, MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        /// <summary>
        /// DispId 0x10 is 16, continuing the run after 15. The fields of one quarantine item come
        /// back as ten separate out values, the last two being the same error-code pair used by the
        /// other quarantine members.
        /// </summary>
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValues([In, MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, out _CCObjectType pObjectType, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x11)]
        void GetLastOverallCleanResult(out _CleanState pCleanState, out int pLastErrorCode);
        [DispId(0x12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDORRequired();
        [DispId(0x13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareUpdate([In] int timeoutMs);
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();
        /// <summary>
        /// Takes the detection source, the controller version, a rule ID, the file path and a
        /// rootkit flag, and answers with a _CCWhiteListSource value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x15)]
        _CCWhiteListSource IsFileWhiteListed([In] _CCDetectionSourceType controllerType, [In, MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] bool isRootkit);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x16)]
        bool IsStartupComplete();
        [DispId(0x17)]
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ILinker GetNewLinker();
        /// <summary>
        /// The entries arrive as a SAFEARRAY of VT_RECORD. The marshaler converts them element by
        /// element into HistoryEntry structs, so that struct's layout must match the COM record
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x18)][return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        HistoryEntry[] GetHistoryEntries();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetHistoryLogContents([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int schemaVersion);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1a)]
        void DeleteHistoryLog([In, MarshalAs(UnmanagedType.BStr)] string pFilePath);
        /// <summary>
        /// Adds MD5, SHA-1 and SHA-256 hash strings, passed as BSTRs, to the arguments of
        /// IsFileWhiteListed. IsFileWhiteListedExV2 takes the same arguments and differs only in
        /// returning _CCWhiteListSourceV2.
        /// </summary>
        [DispId(0x1b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In, MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In, MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In, MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In, MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In, MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In, MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In, MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In, MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);
        /// <summary>
        /// Unlike RestoreQuarantineItems, this variant reports through a single pSuccessful flag
        /// instead of the error-code pair. DeleteQuarantineItemsAsync does the same for deletion.
        /// </summary>
        [DispId(0x1d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreQuarantineItemsAsync([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
        /// <summary>
        /// Whitelist data goes in and comes out as single BSTR strings, and the output arrives
        /// through an out parameter rather than a return value.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWhiteListStatus([MarshalAs(UnmanagedType.BStr), In] string pInWhiteListData, [MarshalAs(UnmanagedType.BStr)] out string ppOutWhiteListData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f)]
        void DeleteQuarantineItemsAsync([In] _ClientType clientType, [In, MarshalAs(UnmanagedType.BStr)] string pClientID, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
    }
}
