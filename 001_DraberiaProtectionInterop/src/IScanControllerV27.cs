/*
 * Declares a managed view of a native COM scan-controller interface, so .NET code can start and
 * stop the native engine, manage scheduled scans and scan exclusions, read and write scan counters
 * and feature switches, and forward power, idle and game-mode notifications. No member has a
 * managed body: each call goes through the runtime's COM interop marshaling to the native object
 * the caller obtained and cast to this interface. The Start variants give the native side its
 * folder paths, product strings and controller objects, and Stop takes no arguments. Nothing in
 * these declarations enforces an order between calls or keeps state between them, so any ordering
 * rules live in the native implementation.
 */
namespace Draberia.Protection.Interop {
    /// <summary>
    /// ComImport means the runtime never implements this interface itself. Casting a runtime
    /// callable wrapper to it makes the runtime query the native object for the interface
    /// identified by the Guid below, and the cast throws InvalidCastException if the object does
    /// not support that identifier. With no InterfaceType attribute the interface is treated as
    /// dual: early-bound calls use vtable slots in declaration order, while late-bound callers use
    /// the DispIds. The runtime builds this vtable from the members declared in this body only, not
    /// from IScanControllerV26. Moving, adding or removing a member therefore shifts every later
    /// slot and routes calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("563D4D90-1666-4949-AC2E-E39DB953DF70")]
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(4288)))]
    public interface IScanControllerV27 : IScanControllerV26 {
        /// <summary>
        /// PreserveSig is not applied, so a failing HRESULT from this or any other member here
        /// surfaces as an exception, typically COMException, and not as a return code. Start passes
        /// two paths and a product version as BSTRs, and five controller objects as COM interface
        /// pointers. If the native side keeps those pointers, COM reference counting keeps the
        /// controllers alive, not the caller's local variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Start([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CleanController pCleanController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TelemetryController pTelemetryController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] UpdateController pUpdateController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LicenseController pLicenseController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion);
        
        /// <summary>
        /// Stop returns nothing beyond the HRESULT check, so a caller learns that it failed only
        /// through an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Stop();
        
        /// <summary>
        /// The native SAFEARRAY of IUnknown pointers is converted into an object[] whose elements
        /// are runtime callable wrappers. To use an element, cast it to the interface you need,
        /// which performs a QueryInterface on the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void GetActiveScanners([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        
        /// <summary>
        /// Identifies the scheduled scan by a plain int position, unlike RemoveScheduledScanEx
        /// further down, which takes a string id. No bounds check happens on the managed side, so
        /// the value reaches the native object unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void RemoveScheduledScan([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The count comes back through an out int, not a return value. Nothing in this interface
        /// ties it to a later RemoveScheduledScan call, so code that indexes with it should read it
        /// right before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void GetNumScheduledScans(out int pNumScheduledScans);
        
        /// <summary>
        /// Exclusions are addressed by a string id marshaled as a BSTR. The same string form is
        /// returned by GetScanExclusionIDs, and GetNumScanExclusions reports the count through an
        /// out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void RemoveScanExclusion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pid);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        void GetNumScanExclusions(out int pNumScanExclusions);
        
        /// <summary>
        /// Unlike the out-parameter getters above, this returns the array directly, taken from the
        /// native [out, retval] parameter. The SAFEARRAY of BSTRs becomes a new managed string[],
        /// so editing that array does not change the native exclusion list; use RemoveScanExclusion
        /// or ClearScanExclusions for that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        string[] GetScanExclusionIDs();
        
        /// <summary>
        /// Takes no id, in contrast to RemoveScanExclusion, so the call is not tied to any single
        /// entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void ClearScanExclusions();
        
        /// <summary>
        /// For a COM property, the getter and setter share one DispId: late-bound callers reach
        /// both through DispId 22 and tell them apart by the invoke kind. Early-bound calls use two
        /// separate vtable slots, getter first. A bool in a COM interface is marshaled as
        /// VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        bool AutoClean {
            // Each read is a separate call into the native object; nothing is cached on the
            // managed side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
            // The value is marked In only, so it is sent to the native side and nothing is copied
            // back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same get/set layout as AutoClean: DispId 23 for both accessors, with the value marshaled
        /// as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        bool ScanArchives {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(24)]
        bool ScanExtra {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like the other bool switches, reading after writing returns whatever the native object
        /// reports; the managed side does not remember the assigned value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        bool ScanRootkit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// An unsigned 64-bit counter that also has a setter, so managed code can overwrite it, for
        /// example assign 0 to it. The next read returns whatever the native object then reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        ulong TotalScannedItems {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same ulong get/set shape as TotalScannedItems, under DispId 29.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        ulong TotalThreatsDetected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The timeout travels as a signed 32-bit int, and the managed side converts nothing. The
        /// name gives the unit as milliseconds, so a TimeSpan must become whole milliseconds first:
        /// TimeSpan.FromSeconds(30) gives 30000. int.MaxValue, 2147483647, is about 24.8 days in
        /// milliseconds, the largest value this parameter can hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        void PrepareUpdate([System.Runtime.InteropServices.InAttribute()] int timeoutMs);
        
        /// <summary>
        /// Takes no arguments, and the interface keeps no state between PrepareUpdate and this
        /// call. Pairing the two is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        void FinishUpdate();
        
        /// <summary>
        /// The bool is the native [out, retval] value; a failed call throws and does not return
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        bool IsRebootNeededForInit();
        
        /// <summary>
        /// Both results are out parameters. The native DATE is converted to System.DateTime, and a
        /// DateTime built from an OLE Automation date has Kind Unspecified, so no time zone is
        /// carried. pScanRunBefore comes back alongside the time, so read both together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        void GetLastScanTime(out System.DateTime pScanTime, out bool pScanRunBefore);
        
        /// <summary>
        /// The flag's name is phrased negatively here, while GetNextScheduledScanTimeEx uses
        /// pScanScheduled. Code that switches between the two methods must check which sense it
        /// reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        void GetNextScheduledScanTime(out System.DateTime pNextScheduleTime, out bool pNoScanScheduled);
        
        /// <summary>
        /// Removes by string id, unlike RemoveScheduledScan above, which takes an int position.
        /// GetScheduledScanIDsV4 and GetScheduledScanIDsV5 return ids in this same string form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        void RemoveScheduledScanEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pid);
        
        /// <summary>
        /// Three out values this time: the time, pOnReboot, and a positively named pScanScheduled.
        /// All three are written by the native call before control returns, because a failing
        /// HRESULT throws instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        void GetNextScheduledScanTimeEx(out System.DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        
        /// <summary>
        /// A bool switch with one DispId for both accessors, marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        bool EnableShuriken {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes the same arguments as Start, in the same order, with a CloudController inserted
        /// before the product version. C# named arguments are fine, but reordering this parameter
        /// list would change what the native side receives in each position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        void StartV2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CleanController pCleanController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TelemetryController pTelemetryController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] UpdateController pUpdateController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LicenseController pLicenseController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CloudController pCloudController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion);
        
        /// <summary>
        /// A parameterless notification; the managed side records nothing about it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        void PowerSuspendNotification();
        
        /// <summary>
        /// The flag is passed through as VARIANT_BOOL. The interface keeps no record of an earlier
        /// PowerSuspendNotification call, so the caller must track that itself and pass it here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        void PowerResumeNotification([System.Runtime.InteropServices.InAttribute()] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// Extends StartV2 with pProductCode before pProductVersion and pProductBuild after it. All
        /// three are BSTR strings, so three adjacent string arguments are easy to swap without any
        /// compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        void StartV3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pImplFolderPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pDataPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LogController pLogController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CleanController pCleanController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TelemetryController pTelemetryController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] UpdateController pUpdateController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] LicenseController pLicenseController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CloudController pCloudController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductVersion, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// Another ulong counter with a setter, following the same pattern as TotalThreatsDetected.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        ulong TotalPUPsDetected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same ulong get/set shape as TotalPUPsDetected, under DispId 50.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        ulong TotalPUMsDetected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool switch; as with the others, the value lives on the native side, and each access
        /// is a call into it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        bool CheckForUpdatesBeforeScans {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GameModeEntered and GameModeExited are a parameterless pair. The managed side does not
        /// track which one was called last, so the caller must keep them balanced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        void GameModeEntered();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        void GameModeExited();
        
        /// <summary>
        /// A bool switch under DispId 54, separate from EnableShuriken at DispId 42, so each one is
        /// set independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        bool EnableShurikenAggressiveMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Phrased as a disable switch, unlike the Enable properties, so true has the opposite
        /// sense to them. DisableIG and DisableDDSBetterNameScan below follow the same pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        bool DisableLinking {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool switch marshaled as VARIANT_BOOL; both accessors use DispId 56.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        bool AllowNetworkPaths {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(57)]
        bool UseMinimalWhitelisting {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EnableAME here and EnableAMETestingMode further down are separate properties with
        /// separate DispIds, 58 and 71, so setting one does not set the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        bool EnableAME {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EnableDDSIG, EnableDDSIGMalformedDetections and EnableDDSIGAggressiveMode are three
        /// independent bool properties. Any dependency between them exists only in the native
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        bool EnableDDSIG {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A disable switch like DisableLinking: true has the opposite sense to the Enable
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        bool DisableIG {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns the ids directly as a string[], the same string form RemoveScheduledScanEx
        /// takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV4();
        
        /// <summary>
        /// A bool switch under DispId 65, with the same get/set layout as the others.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        bool EnableLASCache {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(66)]
        bool EnableDDSIGMalformedDetections {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(67)]
        bool EnableDDSIGAggressiveMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(68)]
        bool EnableDDSGoodwareClassifications {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool switch under DispId 69; its getter and setter are separate early-bound slots in
        /// the declared order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        bool EnableIGFiltersOverride {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool switch under DispId 70, independent of EnableShuriken and
        /// EnableShurikenAggressiveMode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        bool EnhanceShurikenAnomalyDetection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(71)]
        bool EnableAMETestingMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(72)]
        bool DisableDDSBetterNameScan {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool switch like the rest; the managed declaration adds no checks when it is set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        bool ForceDDSLicenseEntitlement {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Has the same signature as GetScheduledScanIDsV4 under a different DispId and vtable
        /// slot. The managed declarations show no difference between the two, so the native
        /// implementation decides how their results differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        string[] GetScheduledScanIDsV5();
        
        /// <summary>
        /// A signed int, so the managed declaration accepts negative values and passes them through
        /// unchanged. Two minutes, for example, is written as 120.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        int StartupScanTimeoutSeconds {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Also a signed int in seconds, per the name: five minutes is 300.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        int IdleTimeTriggerSeconds {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Passes the idle state as a VARIANT_BOOL. ServerIdleNotification below is a separate
        /// method with the same parameter shape and its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(80)]
        void PowerIdleNotification([System.Runtime.InteropServices.InAttribute()] bool isIdle);
        
        /// <summary>
        /// A single VARIANT_BOOL flag; the managed side keeps no record of the last value sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(81)]
        void PowerSourceNotification([System.Runtime.InteropServices.InAttribute()] bool isPluggedIn);
        
        /// <summary>
        /// The bool is the native [out, retval] value, read fresh on each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        bool IsScanInProgress();
        
        /// <summary>
        /// An unsigned 64-bit value, so sizes beyond 4 GB fit here.
        /// ScanFeatureIGPrefilterFileSizeLimit below is only a uint, whose maximum is 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        ulong MaxScanFileSize {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(84)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(84)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        void ServerIdleNotification([System.Runtime.InteropServices.InAttribute()] bool isIdle);
        
        /// <summary>
        /// Parameterless; any paths it concerns are determined on the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        void RefreshSystemPathsNotification();
        
        /// <summary>
        /// A uint, so a negative int cannot be assigned without an explicit cast. An unchecked cast
        /// of -1 gives 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        uint ScanFeatureIGPrefilterTimeout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A uint as well: values range from 0 to 4294967295, smaller than the ulong
        /// MaxScanFileSize.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        uint ScanFeatureIGPrefilterFileSizeLimit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The path is passed as a BSTR exactly as given, without managed normalization, so case
        /// and trailing separators reach the native side unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(90)]
        void ScanFeatureIGPrefilterAddPath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath);
        
        /// <summary>
        /// Takes the same string form as ScanFeatureIGPrefilterAddPath. Any matching of the text
        /// against earlier added paths happens only in native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(91)]
        void ScanFeatureIGPrefilterRemovePath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath);
    }
}
