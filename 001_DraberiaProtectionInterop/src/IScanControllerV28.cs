/*
 * Declares how .NET code reaches a native scan controller through COM. Nothing here runs in
 * managed code: ComImport marks the interface as implemented by a COM object, and InternalCall on
 * each member has the runtime supply the call stub. A caller casts a runtime-callable wrapper to
 * this type, and the runtime answers that cast by querying the object for the GUID given below.
 * After that, each call marshals strings as BSTRs and arrays as SAFEARRAYs, and turns failing
 * HRESULTs into exceptions. The members cover start-up, shutdown, scheduled scans, exclusions,
 * counters, option switches, prefilter paths and event notifications.
 */
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// These flags describe the type in type-library terms: dual, non-extensible and dispatchable.
    /// No InterfaceTypeAttribute is given, so the runtime lays the interface out as dual. The first
    /// declared member therefore takes vtable slot 7, after IUnknown's three methods and
    /// IDispatch's four. IScanControllerV27's members are not added to this vtable, and slots are
    /// counted only from the members declared here. Reordering, inserting or removing a member
    /// shifts every later slot and breaks early-bound calls.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("BEC0DCF8-0D31-4C14-98BD-EF370C347B09")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IScanControllerV28 : global::Draberia.Protection.Interop.IScanControllerV27
    {
        /// <summary>
        /// Start occupies slot 7, and its arguments bind to the native parameters by position. The
        /// runtime allocates the three strings as BSTRs and frees them after the call; a null
        /// string crosses as a null BSTR. Each controller argument goes across as a COM interface
        /// pointer, not a copy. There is no status return: an error HRESULT arrives as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LogController pLogController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.CleanController pCleanController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.TelemetryController pTelemetryController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.UpdateController pUpdateController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LicenseController pLicenseController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion);

        /// <summary>
        /// Takes nothing and returns nothing on success. An error HRESULT from the native side is
        /// thrown as an exception rather than returned, so a caller that must continue after
        /// stopping needs its own exception handling around this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();

        /// <summary>
        /// The native side fills a SAFEARRAY of VT_UNKNOWN pointers, which the runtime turns into a
        /// new object[] of runtime-callable wrappers. A null SAFEARRAY yields null and an empty one
        /// yields a zero-length array. Each element must be cast to a COM interface before use.
        /// That cast performs a QueryInterface and throws InvalidCastException if the object does
        /// not support the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetActiveScanners([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_UNKNOWN)] out object[] ppScanners);

        /// <summary>
        /// Selects a scheduled scan by a signed 32-bit position, while RemoveScheduledScanEx below
        /// selects one by a BSTR identifier. The managed side does no range check on the index. Any
        /// bound, and the failure for a value outside it, comes from the native implementation as
        /// an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveScheduledScan([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// The count comes back through an out parameter, not a return value, so the managed method
        /// is void. The native int is written straight into the caller's variable. If the call
        /// fails, the exception is thrown before the caller can read that variable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNumScheduledScans(out int pNumScheduledScans);

        /// <summary>
        /// The identifier crosses as a BSTR, the same element type as the array GetScanExclusionIDs
        /// returns. The managed side does not check that the string names an existing exclusion;
        /// any such rule is applied natively.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveScanExclusion([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pid);

        /// <summary>
        /// Works like GetNumScheduledScans, through an out int. This count and the length of
        /// GetScanExclusionIDs's array come from separate calls, and nothing in this interface
        /// makes the two agree if the list changes between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNumScanExclusions(out int pNumScanExclusions);

        /// <summary>
        /// Unlike the count getters, this method returns its result. The return MarshalAs maps the
        /// native retval SAFEARRAY of BSTR onto a managed string[], copying each BSTR into a .NET
        /// string. A null SAFEARRAY gives null and an empty one gives a zero-length array, so a
        /// caller should handle both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string[] GetScanExclusionIDs();

        /// <summary>
        /// Takes no arguments, so unlike RemoveScanExclusion it names no entry. Which exclusions
        /// are affected is decided wholly by the native implementation, and a failure surfaces as
        /// an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearScanExclusions();

        /// <summary>
        /// In each property below, the getter and setter share one DispId. Late-bound callers tell
        /// them apart by the property-get or property-put invoke flag. Early-bound calls use two
        /// consecutive vtable slots, getter first. A C# bool here marshals as a VARIANT_BOOL, with
        /// true as -1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        bool AutoClean
        {
            // Each read is a separate cross-boundary call to the native object; nothing is cached
            // on the managed side, so two reads may differ.
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The InAttribute on the value marks it as input-only, so nothing is copied back after
            // the put. If the native side rejects the value, the rejection arrives as an
            // exception.
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Another VARIANT_BOOL switch, this one under DispId 23. Setting it does not change
        /// AutoClean or any other switch; each option is written by its own put call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        bool ScanArchives
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 24. Like every switch here, the managed side sends whatever bool it is given,
        /// with no validation and no dependency on the other options.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        bool ScanExtra
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 25. Writing this switch is one property-put call; reading it back right after a
        /// set gives whatever the native side then reports, not a managed copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        bool ScanRootkit
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A 64-bit unsigned counter marshaled as VT_UI8. It has a setter as well as a getter, so
        /// managed code can write any value from 0 up to 18,446,744,073,709,551,615. A negative
        /// value cannot be expressed in this type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        ulong TotalScannedItems
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Has the same ulong layout as TotalScannedItems, under DispId 29. Reading both counters
        /// takes two separate calls, so the pair is not read atomically and may come from different
        /// moments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        ulong TotalThreatsDetected
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The timeout is a signed 32-bit value passed through unchanged. Zero and negative numbers
        /// reach the native side as they are, and 30000 crosses as 30000, with no unit conversion
        /// in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrepareUpdate([global::System.Runtime.InteropServices.InAttribute()] int timeoutMs);

        /// <summary>
        /// Nothing in this declaration requires PrepareUpdate to be called first. Both are
        /// independent vtable calls, and any ordering rule between them is enforced, if at all, by
        /// the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FinishUpdate();

        /// <summary>
        /// The bool return is the native retval VARIANT_BOOL, which the runtime unwraps after a
        /// non-failing HRESULT. A failing HRESULT throws instead, so a returned value, true or
        /// false, means the native call did not report failure.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsRebootNeededForInit();

        /// <summary>
        /// Two out values arrive from one call. The time comes across as an OLE Automation DATE and
        /// becomes a DateTime with DateTimeKind.Unspecified, so it records no time zone. The flag
        /// arrives as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLastScanTime(out global::System.DateTime pScanTime, out bool pScanRunBefore);

        /// <summary>
        /// Returns the time and a flag in one call, with the same DATE-to-Unspecified DateTime
        /// conversion as GetLastScanTime. The Ex form below names its flag pScanScheduled where
        /// this one uses pNoScanScheduled. Do not assume the two flags share a sense when switching
        /// between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNextScheduledScanTime(out global::System.DateTime pNextScheduleTime, out bool pNoScanScheduled);

        /// <summary>
        /// Selects the scan by a BSTR identifier rather than RemoveScheduledScan's integer index.
        /// The identifier's type matches the elements of the arrays returned by
        /// GetScheduledScanIDsV4 and GetScheduledScanIDsV5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveScheduledScanEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pid);

        /// <summary>
        /// Three out values fill in parameter order: the DATE-marshaled time with an Unspecified
        /// kind, then two VARIANT_BOOL flags. C# requires an argument for each, so callers that
        /// need only one can pass discards for the others.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNextScheduledScanTimeEx(out global::System.DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);

        /// <summary>
        /// One of many independent bool switches, each under its own DispId. Turning on this and
        /// EnableShurikenAggressiveMode together takes two separate put calls, and the managed side
        /// does not check how they combine.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        bool EnableShuriken
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(42)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(42)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Keeps Start's first seven arguments and inserts pCloudController before pProductVersion.
        /// Because arguments bind by position and the types differ, a call written for Start does
        /// not compile against this method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartV2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LogController pLogController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.CleanController pCleanController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.TelemetryController pTelemetryController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.UpdateController pUpdateController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LicenseController pLicenseController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.CloudController pCloudController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion);

        /// <summary>
        /// Takes no arguments. PowerResumeNotification below carries a bool so that the native side
        /// can be told whether this call happened before the resume.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PowerSuspendNotification();

        /// <summary>
        /// The flag is an input-only VARIANT_BOOL. Nothing in this interface tracks whether
        /// PowerSuspendNotification was actually called, so the caller must supply that fact
        /// itself.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PowerResumeNotification([global::System.Runtime.InteropServices.InAttribute()] bool wasPowerSuspendCalled);

        /// <summary>
        /// Extends StartV2 with pProductCode before pProductVersion and pProductBuild after it,
        /// giving eleven arguments. The last three are all strings, as are the first two, so
        /// swapping any of them still compiles and goes unnoticed by the runtime. Each value must
        /// be placed by position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartV3([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LogController pLogController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.CleanController pCleanController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.TelemetryController pTelemetryController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.UpdateController pUpdateController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.LicenseController pLicenseController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Draberia.Protection.Interop.CloudController pCloudController, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);

        /// <summary>
        /// Shares the 64-bit unsigned VT_UI8 layout of the other Total counters. Storing the value
        /// in a signed long turns anything above 9,223,372,036,854,775,807 into a negative number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        ulong TotalPUPsDetected
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 50 directly follows 49. Late-bound callers must use these exact numbers, because
        /// a call by DispId never consults the member name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        ulong TotalPUMsDetected
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A VARIANT_BOOL switch under DispId 51. It is set through a put call and read back
        /// through a get call, like the other switches.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        bool CheckForUpdatesBeforeScans
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. The interface does not stop a caller from
        /// sending this twice, or from sending GameModeExited without it; any pairing rule is
        /// native.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GameModeEntered();

        /// <summary>
        /// The counterpart call, with the same shape and no arguments. It has its own DispId 53 and
        /// its own vtable slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GameModeExited();

        /// <summary>
        /// DispId 54. As with EnableShuriken, the managed side sends the bool unchecked, whatever
        /// the other switches are set to.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        bool EnableShurikenAggressiveMode
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 55. A set sends the value across at once; no managed state holds it between
        /// calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        bool DisableLinking
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 56. Like every switch here, the value is pushed to the native side on set and
        /// read back from there on get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        bool AllowNetworkPaths
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 57. A put with the value already in place is still a full cross-boundary call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        bool UseMinimalWhitelisting
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(57)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(57)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 58, a VARIANT_BOOL switch independent of EnableAMETestingMode further down, which
        /// has its own DispId 71.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        bool EnableAME
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 59. EnableDDSIGMalformedDetections and EnableDDSIGAggressiveMode below are
        /// separate properties, set with separate calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        bool EnableDDSIG
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 60. The getter and setter still occupy two consecutive vtable slots, so this
        /// property's position affects every member declared after it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        bool DisableIG
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Returns a string[] built from a SAFEARRAY of BSTR, as GetScanExclusionIDs does.
        /// GetScheduledScanIDsV5 has an identical signature under DispId 77, so the two differ only
        /// in the native code behind each DispId and slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string[] GetScheduledScanIDsV4();

        /// <summary>
        /// DispId 65, a plain VARIANT_BOOL switch written and read through its own put and get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        bool EnableLASCache
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 66. It is independent of EnableDDSIG at DispId 59; the managed side does not link
        /// the two.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        bool EnableDDSIGMalformedDetections
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 67, another independent VARIANT_BOOL switch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        bool EnableDDSIGAggressiveMode
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 68. Values flow as VARIANT_BOOL, with -1 for true and 0 for false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        bool EnableDDSGoodwareClassifications
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 69. Setting it has no effect on the DisableIG property from the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        bool EnableIGFiltersOverride
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 70, an independent VARIANT_BOOL switch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        bool EnhanceShurikenAnomalyDetection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(70)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(70)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 71, a separate switch from EnableAME.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        bool EnableAMETestingMode
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 72. Like the other switches it has no default on the managed side; its value
        /// comes only from the native get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        bool DisableDDSBetterNameScan
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(72)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(72)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId 73. A set is forwarded as given, and any refusal arrives as an exception from the
        /// native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        bool ForceDDSLicenseEntitlement
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Same string[] signature as GetScheduledScanIDsV4. A null SAFEARRAY gives null and an
        /// empty one gives a zero-length array, so callers should handle both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string[] GetScheduledScanIDsV5();

        /// <summary>
        /// A signed 32-bit value, so the managed type accepts negative numbers. A value of 300
        /// crosses as 300, with no conversion between seconds and any other unit here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        int StartupScanTimeoutSeconds
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(78)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(78)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Another signed int property, under DispId 79. Zero and negative values are not filtered
        /// in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(79)]
        int IdleTimeTriggerSeconds
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(79)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(79)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The idle state crosses as an input VARIANT_BOOL. Each call reports one state, and
        /// nothing here remembers the previous one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PowerIdleNotification([global::System.Runtime.InteropServices.InAttribute()] bool isIdle);

        /// <summary>
        /// Carries one VARIANT_BOOL per call. A caller reporting a change of power source sends a
        /// new call each time; no state is held on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PowerSourceNotification([global::System.Runtime.InteropServices.InAttribute()] bool isPluggedIn);

        /// <summary>
        /// The bool comes from the native retval after a non-failing HRESULT. It reflects the
        /// moment of the call, and nothing holds it stable afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsScanInProgress();

        /// <summary>
        /// A 64-bit unsigned VT_UI8 value. Converting from a signed long with an unchecked cast
        /// turns -1 into 18,446,744,073,709,551,615.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        ulong MaxScanFileSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(84)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(84)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Has the same single-bool shape as PowerIdleNotification but a separate DispId (85) and
        /// vtable slot, so the two reach different native entry points.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ServerIdleNotification([global::System.Runtime.InteropServices.InAttribute()] bool isIdle);

        /// <summary>
        /// Takes no arguments; what gets refreshed, and when, is decided by the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshSystemPathsNotification();

        /// <summary>
        /// A 32-bit unsigned value, from 0 to 4,294,967,295. An unchecked cast from a negative int
        /// turns it into a large value; for example, -1 becomes 4,294,967,295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(88)]
        uint ScanFeatureIGPrefilterTimeout
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(88)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(88)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Another uint property, under DispId 89, with the same 0 to 4,294,967,295 range and the
        /// same risk when cast from a negative int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        uint ScanFeatureIGPrefilterFileSizeLimit
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(89)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(89)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Sends one path as a BSTR per call. Adding several paths this way takes one round trip
        /// each; ScanFeatureIGPrefilterSetPaths below takes an array in a single call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanFeatureIGPrefilterAddPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath);

        /// <summary>
        /// Takes the path as a BSTR, as AddPath does. The managed side does not check that the path
        /// was added before; what happens for an unknown path is decided natively.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(91)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanFeatureIGPrefilterRemovePath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath);

        /// <summary>
        /// An unsigned 32-bit value, so a threshold of 0 is the lowest value the type can carry and
        /// negative values cannot be expressed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(92)]
        uint ScanFeatureUndetectedSampleSubmissionThreshold
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(92)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(92)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and affects the prefilter path list as a whole on the native side,
        /// unlike the single-path Add and Remove calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(93)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanFeatureIGPrefilterClearPaths();

        /// <summary>
        /// The runtime builds a SAFEARRAY of BSTR from the whole string[] for this one call. A null
        /// array crosses as a null SAFEARRAY and an empty one as a zero-element array. How the
        /// native side treats either case is decided there.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(94)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanFeatureIGPrefilterSetPaths([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = global::System.Runtime.InteropServices.VarEnum.VT_BSTR)] string[] pPaths);
    }
}
