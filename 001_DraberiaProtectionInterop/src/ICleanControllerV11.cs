/*
 * Declares the managed view of a native COM clean-controller interface, so .NET code can call it
 * either through vtable slots or through IDispatch by DispId. Each member's MarshalAs rules
 * convert managed strings to and from BSTRs, string arrays to SAFEARRAYs of BSTR, and history
 * records to a SAFEARRAY of records. Failing HRESULTs become exceptions, while several members
 * also report outcomes through separate out codes. History enumeration works as a group: a create
 * call yields a string key and a count, and per-index reads and a destroy call take that key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
  /// <summary>
  /// ComImport with this Guid makes casting a runtime callable wrapper query the native object for
  /// this IID. FDual and FDispatchable mark the interface as callable both through vtable slots and
  /// through IDispatch::Invoke. FNonExtensible declares that the dispatch member set is fixed.
  /// </summary>
  [ComImport, Guid("25321640-5EF1-4095-A0DA-30DE19699441")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  public interface ICleanControllerV11 : ICleanControllerV10
  {
    /// <summary>
    /// InternalCall together with ComImport leaves the body to the runtime's COM call path. The
    /// vtable slot comes from declaration order within this interface, so moving or inserting a
    /// member shifts every later slot and no longer matches the native object. Each controller
    /// argument is passed as a COM interface pointer.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

    /// <summary>
    /// PreserveSig is not set, so a failing HRESULT from this or any other member surfaces as a
    /// COMException rather than as a return value.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Stop([In] int timeoutMs);

    /// <summary>
    /// Both accessors reuse DispId 6, because IDispatch tells them apart by the
    /// DISPATCH_PROPERTYGET and DISPATCH_PROPERTYPUT flags rather than by separate ids.
    /// </summary>
    [DispId(6)]
    string QuarantinePath
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      // For the duration of the call, the marshaller hands the native setter a BSTR copy of the
      // managed string and frees it afterwards.
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// pIgnoreTraceIDs travels as a SAFEARRAY of BSTR, so an empty managed array arrives as a
    /// zero-length array. autoRebootUponDOR crosses as a VARIANT_BOOL, the default for bool on COM
    /// interfaces.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void QueueClean([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [In] bool autoRebootUponDOR);

    /// <summary>
    /// The bool result is the method's retval VARIANT_BOOL, which is converted to a managed bool.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsCleanInProgress();

    /// <summary>
    /// The marshaller copies each BSTR the callee writes into a managed string and then frees it,
    /// so callers release nothing themselves.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCurrentCleanParameters(out _ClientType pClientType, [MarshalAs(UnmanagedType.BStr)] out string ppClientID, [MarshalAs(UnmanagedType.BStr)] out string ppDetectionResultsPath);

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopCurrentClean();

    /// <summary>
    /// The returned SAFEARRAY is copied element by element into a new string[] and then destroyed
    /// by the marshaller.
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    string[] GetQuarantineItems();

    /// <summary>
    /// Besides the HRESULT, the outcome comes back in pCCErrorCode and pWinErrorCode. The caller
    /// must inspect these itself, because the marshaller does not turn them into exceptions.
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RestoreQuarantineItems([In] _ClientType clientType, [In][MarshalAs(UnmanagedType.BStr)] string pClientID, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetQuarantineItemData([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, out QuarantineData pQuarantineData, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);

    /// <summary>
    /// One item's fields come back as separate out values rather than as a single record. Because
    /// ppCleanTime is a string rather than a DateTime, any parsing falls to the caller.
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
    /// For VT_RECORD elements, the marshaller copies each native record into a HistoryEntry. The
    /// managed struct's field layout must therefore match the native record exactly.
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
    /// This takes the same arguments as IsFileWhiteListed, plus three hash strings placed between
    /// pFilePath and isRootkit.
    /// </summary>
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    _CCWhiteListSource IsFileWhiteListedEx([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

    /// <summary>
    /// The arguments are identical to IsFileWhiteListedEx, but the result is the separate
    /// _CCWhiteListSourceV2 type, so callers switching between the two must also switch the type
    /// they handle.
    /// </summary>
    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    _CCWhiteListSourceV2 IsFileWhiteListedExV2([In] _CCDetectionSourceType controllerType, [In][MarshalAs(UnmanagedType.BStr)] string pControllerVersion, [In] int RuleId, [In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In][MarshalAs(UnmanagedType.BStr)] string pMd5Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha1Hash, [In][MarshalAs(UnmanagedType.BStr)] string pSha256Hash, [In] bool isRootkit);

    /// <summary>
    /// Success is reported through the pSuccessful out flag, in addition to any HRESULT exception.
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
    /// The bool is the retval, and the four outs carry details. pHistoryTimestamp crosses as an OLE
    /// Automation DATE and becomes a DateTime with no time zone attached.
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
    /// This matches Stop except for the extra stopType argument that follows the timeout.
    /// </summary>
    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopV2([In] int timeoutMs, [In] _CCStopType stopType);

    /// <summary>
    /// The argument list matches Start, with one extra TelemetryController inserted after
    /// pCloudController, so the positional order must be kept when moving callers from Start to
    /// StartV2.
    /// </summary>
    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

    [DispId(37)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RefreshQuarantineTelemetryData();

    /// <summary>
    /// The string written to pEnumeratorUUID is the key that GetHistoryEntry and
    /// DestroyHistoryEnumerator take, and pNumberOfFiles is the count it reports.
    /// </summary>
    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateHistoryEnumerator([MarshalAs(UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);

    /// <summary>
    /// index is an unsigned 32-bit position used together with enumeratorUUID. pTimeStamp crosses
    /// as an OLE Automation DATE.
    /// </summary>
    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetHistoryEntry([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID, [In] uint index, out _CCHistoryLogType pLogType, out DateTime pTimeStamp, [MarshalAs(UnmanagedType.BStr)] out string pFilePath, [MarshalAs(UnmanagedType.BStr)] out string pLogID);

    /// <summary>
    /// The key passed here is the one returned by CreateHistoryEnumerator.
    /// </summary>
    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DestroyHistoryEnumerator([In][MarshalAs(UnmanagedType.BStr)] string enumeratorUUID);

    /// <summary>
    /// A ushort marshals as VT_UI2, so the property holds only 0 to 65535, and an int value must be
    /// cast explicitly before it is assigned.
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
    /// userSessionId is unsigned, and pIgnoreTraceIDs is marshalled as in QueueClean.
    /// </summary>
    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsChromeResetPromptRequired([In] uint userSessionId, [In][MarshalAs(UnmanagedType.BStr)] string pDetectionResultsPath, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);

    /// <summary>
    /// Reads and writes cross as VARIANT_BOOL, and both accessors share DispId 44.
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
    /// Compared with GetQuarantineItemDataValues, this adds ppObjectMD5, ppObjectSHA256, pRuleId
    /// and ppDetectedTime, and it keeps the remaining outs in the same relative order.
    /// </summary>
    [DispId(45)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetQuarantineItemDataValuesV2([In][MarshalAs(UnmanagedType.BStr)] string pQuarantineItemId, [MarshalAs(UnmanagedType.BStr)] out string ppObjectPath, [MarshalAs(UnmanagedType.BStr)] out string ppObjectMD5, [MarshalAs(UnmanagedType.BStr)] out string ppObjectSHA256, out _CCObjectType pObjectType, out int pRuleId, out int pThreatId, [MarshalAs(UnmanagedType.BStr)] out string ppThreatName, [MarshalAs(UnmanagedType.BStr)] out string ppDetectedTime, [MarshalAs(UnmanagedType.BStr)] out string ppCleanTime, out _QuarantineResult pQuarantineResult, [MarshalAs(UnmanagedType.BStr)] out string ppParentID, out _CCLinkType pRelationToParent, out _CCErrorCode pCCErrorCode, out int pWinErrorCode);
  }
}
