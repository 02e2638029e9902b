/*
 * Declares the managed shape of a native COM dual interface. The runtime turns each call into a
 * vtable call on the COM object, converting strings to BSTRs, arrays to SAFEARRAYs and bools to
 * VARIANT_BOOL, and throwing exceptions for failure HRESULTs. The members fall into lifecycle
 * calls (Start/StartV2, Stop/StopV2, PrepareUpdate/FinishUpdate), clean and quarantine operations,
 * allow-list queries, a history enumerator addressed by a UUID string, and parameterless scan
 * notifications. The interface holds no state of its own, and the properties read and write the
 * COM object through accessor calls. Declaration order fixes each member's vtable slot, so that
 * order is part of the binary contract along with every DispId.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport means no managed body exists. Casting a COM wrapper to this type makes the runtime
    /// QueryInterface for the GUID below, and if the object doesn't expose it the cast throws
    /// InvalidCastException. With no InterfaceType attribute the runtime treats the interface as
    /// dual: its vtable starts with the IUnknown and IDispatch slots, then lists the members here
    /// in declaration order. Members inherited from ICleanControllerV12 add no slots to this
    /// layout. TypeLibType only records type library flags and does not change marshaling.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EABA01A8-8468-430A-9D6E-4C9F1CE22C88")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface ICleanControllerV13 : Draberia.Protection.Interop.ICleanControllerV12 {
        /// <summary>
        /// Start takes ten positional arguments. Each string becomes a BSTR that lasts only for the
        /// call. Each controller is passed as an interface pointer, so a managed implementation
        /// gets a COM-callable wrapper that the native side can call back through while it holds a
        /// reference. A null string or controller crosses as a null pointer, and whether that is
        /// accepted is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplDLLPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.PoliciesController pPoliciesController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// timeoutMs is a signed 32-bit integer passed unchanged, so zero or negative values reach
        /// the COM side as given. No member here sets PreserveSig, so the runtime checks the
        /// returned HRESULT and throws on a failure code rather than returning it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop([System.Runtime.InteropServices.InAttribute()] int timeoutMs);
        
        /// <summary>
        /// COM sees this string property as separate get and put accessors sharing DispId 6.
        /// Late-bound calls tell them apart by dispatch flags; early-bound calls use two
        /// consecutive vtable slots, getter first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string QuarantinePath {
            // Reading returns a BSTR that the marshaler copies into a managed string and then
            // frees, so the caller owns no native memory; a null BSTR reads as null.
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Assigning builds a temporary BSTR that is freed when the call returns, so the COM
            // object has to copy the value if it keeps it.
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// pIgnoreTraceIDs crosses as a one-dimensional SAFEARRAY of BSTR built for the call. An
        /// empty array gives a zero-element SAFEARRAY, while null gives a null pointer, and the COM
        /// side can tell these apart. autoRebootUponDOR, like every bool parameter here, marshals
        /// as VARIANT_BOOL, so true crosses as -1, not 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueueClean([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._ClientType clientType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDetectionResultsPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs, [System.Runtime.InteropServices.InAttribute()] bool autoRebootUponDOR);
        
        /// <summary>
        /// The bool is the native method's retval. After checking the HRESULT, the runtime reads
        /// the VARIANT_BOOL written through a hidden trailing pointer and maps any nonzero value to
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsCleanInProgress();
        
        /// <summary>
        /// The three outs are unmarshaled only after a successful HRESULT; on failure the runtime
        /// throws and the caller gets none of them. The two string outs arrive as BSTRs that are
        /// copied and then freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCurrentCleanParameters(out Draberia.Protection.Interop._ClientType pClientType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppClientID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppDetectionResultsPath);
        
        /// <summary>
        /// Parameterless and void, so the caller learns of a failure only through the exception
        /// raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopCurrentClean();
        
        /// <summary>
        /// The returned SAFEARRAY of BSTR is copied into a new managed string[] and the native
        /// array is freed. A null SAFEARRAY yields null rather than an empty array, so callers need
        /// to handle both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        string[] GetQuarantineItems();
        
        /// <summary>
        /// pQuarantineItemsIds follows the same null-versus-empty rule as in QueueClean.
        /// pCCErrorCode returns an enum and pWinErrorCode a plain int, and both are read only after
        /// a successful HRESULT. A failing HRESULT throws instead, so the two channels report
        /// separately and each needs checking.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteQuarantineItems([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._ClientType clientType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out Draberia.Protection.Interop._CCErrorCode pCCErrorCode, out int pWinErrorCode);
        
        /// <summary>
        /// Same parameter list and marshaling as DeleteQuarantineItems, so the same id-array and
        /// error-out handling applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreQuarantineItems([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._ClientType clientType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out Draberia.Protection.Interop._CCErrorCode pCCErrorCode, out int pWinErrorCode);
        
        /// <summary>
        /// pQuarantineData crosses according to QuarantineData's own declaration, whose layout has
        /// to match the COM definition exactly. The error outs follow the pattern of the other
        /// quarantine calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetQuarantineItemData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pQuarantineItemId, out Draberia.Protection.Interop.QuarantineData pQuarantineData, out Draberia.Protection.Interop._CCErrorCode pCCErrorCode, out int pWinErrorCode);
        
        /// <summary>
        /// Returns the fields of one quarantine item as separate outs: four BSTR strings and the
        /// rest enums or ints. ppCleanTime is a string, not a DateTime, so its format is whatever
        /// the COM object writes, and parsing falls to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValues([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pQuarantineItemId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppObjectPath, out Draberia.Protection.Interop._CCObjectType pObjectType, out int pThreatId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppThreatName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppCleanTime, out Draberia.Protection.Interop._QuarantineResult pQuarantineResult, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppParentID, out Draberia.Protection.Interop._CCLinkType pRelationToParent, out Draberia.Protection.Interop._CCErrorCode pCCErrorCode, out int pWinErrorCode);
        
        /// <summary>
        /// Takes no input, so both outs, a _CleanState and an int error code, come entirely from
        /// state held by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLastOverallCleanResult(out Draberia.Protection.Interop._CleanState pCleanState, out int pLastErrorCode);
        
        /// <summary>
        /// Same VARIANT_BOOL retval conversion as IsCleanInProgress, with no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsDORRequired();
        
        /// <summary>
        /// The timeout is passed as a signed int, as in Stop. FinishUpdate, next, takes nothing, so
        /// nothing in the signatures ties a FinishUpdate call to an earlier PrepareUpdate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrepareUpdate([System.Runtime.InteropServices.InAttribute()] int timeoutMs);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FinishUpdate();
        
        /// <summary>
        /// The answer is a _CCWhiteListSource enum returned as the retval, not a bool; isRootkit
        /// crosses as VARIANT_BOOL. The Ex variant inserts MD5, SHA-1 and SHA-256 hash strings
        /// before isRootkit, and ExV2 keeps those arguments but returns _CCWhiteListSourceV2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop._CCWhiteListSource IsFileWhiteListed([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._CCDetectionSourceType controllerType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pControllerVersion, [System.Runtime.InteropServices.InAttribute()] int RuleId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath, [System.Runtime.InteropServices.InAttribute()] bool isRootkit);
        
        /// <summary>
        /// Takes no input and returns a bool through the same VARIANT_BOOL retval conversion as the
        /// other queries.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsStartupComplete();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime-callable wrapper, and an existing
        /// wrapper is reused if the same COM object was already wrapped. A null pointer gives null.
        /// The reference is released when the wrapper is collected or passed to
        /// Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop.ILinker GetNewLinker();
        
        /// <summary>
        /// The result crosses as a SAFEARRAY of VT_RECORD. The runtime needs record type
        /// information for HistoryEntry and copies each element into a new managed struct array, so
        /// any change to HistoryEntry's field layout breaks this conversion unless the COM record
        /// changes too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
        Draberia.Protection.Interop.HistoryEntry[] GetHistoryEntries();
        
        /// <summary>
        /// pFilePath and the returned contents are BSTRs, and schemaVersion is a plain int. The
        /// returned string is copied and its native BSTR freed before the method returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetHistoryLogContents([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath, [System.Runtime.InteropServices.InAttribute()] int schemaVersion);
        
        /// <summary>
        /// Takes the same kind of path string as GetHistoryLogContents and returns nothing, so a
        /// failure shows up only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteHistoryLog([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath);
        
        /// <summary>
        /// Each hash is its own BSTR. Null passes a null pointer and an empty string passes a
        /// zero-length BSTR, so the COM side can distinguish an absent hash from an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop._CCWhiteListSource IsFileWhiteListedEx([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._CCDetectionSourceType controllerType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pControllerVersion, [System.Runtime.InteropServices.InAttribute()] int RuleId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pMd5Hash, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pSha1Hash, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pSha256Hash, [System.Runtime.InteropServices.InAttribute()] bool isRootkit);
        
        /// <summary>
        /// Same arguments as IsFileWhiteListedEx; only the return enum differs, so a caller
        /// switching between the two has to handle the _CCWhiteListSourceV2 values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Draberia.Protection.Interop._CCWhiteListSourceV2 IsFileWhiteListedExV2([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._CCDetectionSourceType controllerType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pControllerVersion, [System.Runtime.InteropServices.InAttribute()] int RuleId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pMd5Hash, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pSha1Hash, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pSha256Hash, [System.Runtime.InteropServices.InAttribute()] bool isRootkit);
        
        /// <summary>
        /// Replaces the two error-code outs of RestoreQuarantineItems with a single VARIANT_BOOL
        /// pSuccessful. The signature offers no callback or handle for later completion; the call
        /// returns when the COM method returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreQuarantineItemsAsync([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._ClientType clientType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
        
        /// <summary>
        /// One BSTR goes in and one comes out. Nothing in this declaration defines the string
        /// format, and ppOutWhiteListData is null if the COM side writes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetWhiteListStatus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pInWhiteListData, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppOutWhiteListData);
        
        /// <summary>
        /// Same shape and single success flag as RestoreQuarantineItemsAsync, with the same
        /// id-array rules.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteQuarantineItemsAsync([System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._ClientType clientType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pClientID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pQuarantineItemsIds, out bool pSuccessful);
        
        /// <summary>
        /// pHistoryTimestamp marshals from an OLE Automation DATE, a double counting days from a
        /// fixed epoch with the fraction as time of day, so a fraction of .5 means 12:00. It
        /// carries no time zone and comes back with DateTimeKind.Unspecified. The three other outs
        /// and the bool retval follow the usual BSTR, enum and VARIANT_BOOL rules.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsDORCompleted([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppHistoryFilePath, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppHistoryLogID, out Draberia.Protection.Interop._CCHistoryLogType pHistoryLogType, out System.DateTime pHistoryTimestamp);
        
        /// <summary>
        /// sessionID is an unsigned 32-bit value passed unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionLogonNotification([System.Runtime.InteropServices.InAttribute()] uint sessionID);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearDORCompletedStatus();
        
        /// <summary>
        /// Extends Stop with a _CCStopType, which crosses as its underlying integer; timeoutMs
        /// keeps Stop's signed-int handling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopV2([System.Runtime.InteropServices.InAttribute()] int timeoutMs, [System.Runtime.InteropServices.InAttribute()] Draberia.Protection.Interop._CCStopType stopType);
        
        /// <summary>
        /// Start's list with pTelemetryController inserted between pCloudController and
        /// pProductCode. Arguments are positional in the native call, so every later argument sits
        /// one slot further along than in Start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartV2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplDLLPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.LicenseController pLicenseController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.PoliciesController pPoliciesController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.UpdateController pUpdateController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.CloudController pCloudController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Draberia.Protection.Interop.TelemetryController pTelemetryController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// No parameters and no result; the only observable outcome is an exception on a failure
        /// HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshQuarantineTelemetryData();
        
        /// <summary>
        /// The BSTR out names an enumerator that GetHistoryEntry and DestroyHistoryEnumerator both
        /// take back as enumeratorUUID. pNumberOfFiles is unsigned, so zero is the smallest count
        /// and marks the empty case.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateHistoryEnumerator([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pEnumeratorUUID, out uint pNumberOfFiles);
        
        /// <summary>
        /// Reads one entry, chosen by enumeratorUUID and a uint index whose base and valid range
        /// are decided by the COM object. pTimeStamp uses the same DATE conversion as
        /// IsDORCompleted, and the two strings arrive as BSTRs that are copied and freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHistoryEntry([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string enumeratorUUID, [System.Runtime.InteropServices.InAttribute()] uint index, out Draberia.Protection.Interop._CCHistoryLogType pLogType, out System.DateTime pTimeStamp, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pFilePath, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pLogID);
        
        /// <summary>
        /// Takes back the UUID from CreateHistoryEnumerator. Nothing here calls it automatically,
        /// so a caller that stops early or hits an exception has to call it itself, for example
        /// from a finally block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyHistoryEnumerator([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string enumeratorUUID);
        
        /// <summary>
        /// The value is unsigned 16-bit, from 0 to 65535. Assigning a larger int needs a cast that
        /// wraps in an unchecked context, so (ushort)70000 gives 4464. The getter and setter share
        /// DispId 41 and take two consecutive vtable slots, getter first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        ushort QuarantinePruningAge {
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// No arguments and no result, so nothing in the call itself selects items; failure
        /// surfaces only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PruneQuarantine();
        
        /// <summary>
        /// Takes a uint session id plus the same detection-results path and ignore-id SAFEARRAY
        /// pair that QueueClean takes, with the same null-versus-empty rules, and returns a
        /// VARIANT_BOOL-based bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsChromeResetPromptRequired([System.Runtime.InteropServices.InAttribute()] uint userSessionId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDetectionResultsPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pIgnoreTraceIDs);
        
        /// <summary>
        /// Crosses as VARIANT_BOOL in both directions: writing true sends -1, and reading maps any
        /// nonzero value to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        bool AllowDataCollection {
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Adds ppObjectMD5, ppObjectSHA256, pRuleId and ppDetectedTime to
        /// GetQuarantineItemDataValues and places them between existing outs. Code moving from the
        /// first version has to rematch each out by name, not by position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetQuarantineItemDataValuesV2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pQuarantineItemId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppObjectPath, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppObjectMD5, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppObjectSHA256, out Draberia.Protection.Interop._CCObjectType pObjectType, out int pRuleId, out int pThreatId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppThreatName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppDetectedTime, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppCleanTime, out Draberia.Protection.Interop._QuarantineResult pQuarantineResult, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppParentID, out Draberia.Protection.Interop._CCLinkType pRelationToParent, out Draberia.Protection.Interop._CCErrorCode pCCErrorCode, out int pWinErrorCode);
        
        /// <summary>
        /// ScanStarted, ScanCompleted and ScanCancelled are parameterless void calls, and the
        /// interface imposes no order among them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanStarted();
        
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanCompleted();
        
        /// <summary>
        /// This is the last member, so it holds the final vtable slot; only members appended after
        /// it leave every existing slot where it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanCancelled();
    }
}
