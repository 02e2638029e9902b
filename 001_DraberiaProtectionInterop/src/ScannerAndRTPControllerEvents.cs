/*
 * Connects managed delegates to COM event sources through connection points. Each event provider
 * keeps a weak reference to the source's connection point container. On the first add_ call it
 * looks up one connection point by a fixed interface ID, then advises a new sink helper for every
 * delegate added and keeps those helpers, with their cookies, in one list. The COM source calls
 * the sink helpers, and each helper forwards the call to its stored delegate if one is set.
 * Removing the last helper releases the connection point, so a later add_ looks it up again.
 */
namespace Draberia.Protection.Interop {
    using System;
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class _IScannerEvents_EventProvider : IDisposable {
        
        /// <summary>
        /// Looks up the connection point and creates the helper list. The add_ methods call this
        /// under the lock whenever m_ConnectionPoint is null, which happens on first use and again
        /// after the last helper has been removed.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint retval = null;
            // These sixteen bytes make up the interface ID passed to FindConnectionPoint. The
            // Guid(byte[]) constructor needs exactly 16 bytes.
            byte[] tmpStruct = new byte[16];
            
            tmpStruct[0] = 5;
            tmpStruct[1] = 54;
            tmpStruct[2] = 177;
            tmpStruct[3] = 113;
            tmpStruct[4] = 105;
            tmpStruct[5] = 53;
            tmpStruct[6] = 74;
            tmpStruct[7] = 79;
            tmpStruct[8] = 185;
            tmpStruct[9] = 113;
            tmpStruct[10] = 8;
            tmpStruct[11] = 255;
            tmpStruct[12] = 23;
            tmpStruct[13] = 154;
            tmpStruct[14] = 58;
            tmpStruct[15] = 96;
            // The container is reached only through the weak reference, so it has to still be
            // alive when the lookup runs. The provider does not keep it alive.
            System.Guid tmpGuid = new System.Guid(tmpStruct);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGuid, out retval);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(retval));
            // The list and the connection point form a pair. Both are created here, and the
            // remove_ methods clear both together when the last helper goes.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // Methods
        public void add_ThreatDetectedCallback(Draberia.Protection.Interop._IScannerEvents_ThreatDetectedCallbackEventHandler value) {
            // Registers one handler. Every call advises a brand-new helper, so adding the same
            // delegate twice makes two separate COM connections, and each remove call later takes
            // out only one of them.
            bool lockTaken = false;
            try {
                // Locks on the provider itself, so add_ and remove_ calls on one provider run one
                // at a time. lockTaken lets the finally block exit the lock only if Enter really
                // acquired it.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null means either that no handler was ever added or that the last one was
                // removed. In both cases the connection point has to be looked up again.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEvents_SinkHelper();
                int tmpCookie = 0;
                // Advise hands the helper to the COM source and returns a cookie that identifies
                // this one connection. remove_ passes that cookie to Unadvise later.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only this delegate field is set, so the helper's other callback fields stay null
                // and its other callbacks do nothing.
                tmpSinkHelper.m_ThreatDetectedCallbackDelegate = value;
                // Keeping the helper in the list is the only way remove_ can later find its cookie
                // and delegate.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Unregisters the first helper whose threat-detected delegate equals value. Delegate
        /// equality compares target and method, so a separately created delegate for the same
        /// method on the same object also matches.
        /// </summary>
        public void remove_ThreatDetectedCallback(Draberia.Protection.Interop._IScannerEvents_ThreatDetectedCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null means nothing was added yet or the last helper was already removed, and the
                // call then does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    // The count is read once before the loop. Every match ends the loop right
                    // after RemoveAt, so the shift of later indexes never affects this pass.
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            // Helpers created for the other events have this field null and are
                            // skipped. When nothing matches, the loop runs to the end and changes
                            // nothing.
                            if (((tmpEventSinkHelper.m_ThreatDetectedCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_ThreatDetectedCallbackDelegate.Equals(value))) {
                                // The helper leaves the list first, and its connection is then
                                // broken using the cookie it stored.
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                // cEventSinks holds the count from before the removal, counting
                                // helpers of every event kind, so a value above one means others
                                // remain. Example: with helpers A and B, removing A sees 2 and
                                // stops here, leaving B. Removing B next sees 1 and falls through.
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                // This is reached only when the removed helper was the last one.
                                // The runtime reference to the connection point is released and
                                // both fields are nulled, so the next add_ runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Follows the same steps as the threat-detected add: lazy Init under the lock, then one
        /// new advised helper per call. Only the scan-state delegate is set on this helper.
        /// </summary>
        public void add_ScanStateChangedCallback(Draberia.Protection.Interop._IScannerEvents_ScanStateChangedCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEvents_SinkHelper();
                int tmpCookie = 0;
                // Each call receives its own cookie, even when the same delegate is added again.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ScanStateChangedCallbackDelegate = value;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Searches the shared list for the first helper whose scan-state delegate equals value.
        /// Helpers for the other two events share the same list and the same connection point.
        /// </summary>
        public void remove_ScanStateChangedCallback(Draberia.Protection.Interop._IScannerEvents_ScanStateChangedCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            if (((tmpEventSinkHelper.m_ScanStateChangedCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_ScanStateChangedCallbackDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                // Example: one threat-detected helper and one scan-state helper
                                // give a count of 2. Removing the scan-state helper stops here,
                                // and the connection point stays open for the other helper.
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                // The connection point is released only when this removal emptied
                                // the whole shared list, not just the scan-state handlers.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Adds a scan-progress handler using the same lazy Init and one-helper-per-call scheme as
        /// the other add_ methods.
        /// </summary>
        public void add_ScanProgressCallback(Draberia.Protection.Interop._IScannerEvents_ScanProgressCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEvents_SinkHelper();
                int tmpCookie = 0;
                // The cookie is stored on the helper before the helper is listed, so remove_
                // always finds a usable cookie.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ScanProgressCallbackDelegate = value;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes one scan-progress handler. The match is on this delegate field only, so a
        /// scan-progress delegate that was never added leaves the list untouched.
        /// </summary>
        public void remove_ScanProgressCallback(Draberia.Protection.Interop._IScannerEvents_ScanProgressCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEvents_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEvents_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            if (((tmpEventSinkHelper.m_ScanProgressCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_ScanProgressCallbackDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                // The provider keeps its connection point while any helper of any
                                // event kind is left.
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        // Constructors
        public _IScannerEvents_EventProvider(object container) {
            // The container is cast up front, so an object that is not an
            // IConnectionPointContainer fails here with InvalidCastException rather than at the
            // first add. The weak reference does not track resurrection and does not keep the
            // container alive.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// ReleaseSinks runs first. SuppressFinalize then tells the runtime not to finalize this
        /// instance.
        /// </summary>
        public void Dispose() {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IScannerEventsV2_SinkHelper {
        
        /// <summary>
        /// The COM source calls this when the event fires. The nine arguments are passed on
        /// unchanged to the delegate set by add_RawShurikenClassificationCallback. On a helper
        /// created for the other event this field is null, so the call does nothing.
        /// </summary>
        public void RawShurikenClassificationCallback([In] string objectName, [In] _ShurikenSdkClassification classification, [In] string rulesetVersion, [In] string showStopperName, [In] string category, [In] _ShurikenSdkModelType modelType, [In] double heuristicsRating, [In] double analyticsScore, [In] string statisticsHash) {
            if ((this.m_RawShurikenClassificationCallbackDelegate != null)) {
                this.m_RawShurikenClassificationCallbackDelegate(objectName, classification, rulesetVersion, showStopperName, category, modelType, heuristicsRating, analyticsScore, statisticsHash);
            }
        }
        
        /// <summary>
        /// Forwards the six arguments unchanged, but only on a helper created by
        /// add_RawAMEThreatClassificationCallback. Helpers made for the other event leave this
        /// delegate null.
        /// </summary>
        public void RawAMEThreatClassificationCallback([In] string ThreatName, [In] _ScanObjectType ObjectType, [In] int FileAddress, [In] string FilePath, [In] int ClassificationFlags, [In] string configurationFilename) {
            if ((this.m_RawAMEThreatClassificationCallbackDelegate != null)) {
                this.m_RawAMEThreatClassificationCallbackDelegate(ThreatName, ObjectType, FileAddress, FilePath, ClassificationFlags, configurationFilename);
            }
        }
        
        /// <summary>
        /// A new helper starts with cookie 0 and no delegates. The provider fills in the cookie and
        /// exactly one delegate right after Advise.
        /// </summary>
        internal _IScannerEventsV2_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_RawShurikenClassificationCallbackDelegate = null;
            this.m_RawAMEThreatClassificationCallbackDelegate = null;
        }
    }
    
    internal sealed partial class _IScannerEventsV2_EventProvider : IDisposable {
        
        /// <summary>
        /// Works like the other Init methods but uses a different 16-byte interface ID, so this
        /// provider attaches to its own connection point on the container it was given.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint retval = null;
            byte[] tmpStruct = new byte[16];
            
            tmpStruct[0] = 217;
            tmpStruct[1] = 111;
            tmpStruct[2] = 101;
            tmpStruct[3] = 63;
            tmpStruct[4] = 151;
            tmpStruct[5] = 37;
            tmpStruct[6] = 135;
            tmpStruct[7] = 69;
            tmpStruct[8] = 143;
            tmpStruct[9] = 5;
            tmpStruct[10] = 120;
            tmpStruct[11] = 28;
            tmpStruct[12] = 17;
            tmpStruct[13] = 113;
            tmpStruct[14] = 8;
            tmpStruct[15] = 103;
            System.Guid tmpGuid = new System.Guid(tmpStruct);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGuid, out retval);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(retval));
            // A new list is created each time Init runs. This happens only while m_ConnectionPoint
            // is null, when the earlier list has been discarded or never existed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // Methods
        public void add_RawShurikenClassificationCallback(Draberia.Protection.Interop._IScannerEventsV2_RawShurikenClassificationCallbackEventHandler value) {
            // Each call advises one new helper for the classification delegate. Adding the same
            // delegate twice gives two connections and needs two removes.
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEventsV2_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEventsV2_SinkHelper();
                int tmpCookie = 0;
                // The delegate is assigned only after Advise returns. An event that arrives before
                // that assignment finds a null delegate in the helper and is ignored by its null
                // check.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_RawShurikenClassificationCallbackDelegate = value;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes only the first helper whose classification delegate equals value. When a
        /// delegate was added twice, one call leaves the other connection in place.
        /// </summary>
        public void remove_RawShurikenClassificationCallback(Draberia.Protection.Interop._IScannerEventsV2_RawShurikenClassificationCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEventsV2_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEventsV2_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            if (((tmpEventSinkHelper.m_RawShurikenClassificationCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_RawShurikenClassificationCallbackDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                // The count here is the one taken before RemoveAt. Example: two
                                // helpers of either event kind give 2, so this removal stops here
                                // and keeps the connection point.
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                // Reached only when the list held a single helper. The connection
                                // point is released, and both fields return to null for the next
                                // Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Adds a handler for the AME classification event using the same locked, lazily
        /// initialized scheme as the other add_ methods.
        /// </summary>
        public void add_RawAMEThreatClassificationCallback(Draberia.Protection.Interop._IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEventsV2_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEventsV2_SinkHelper();
                int tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_RawAMEThreatClassificationCallbackDelegate = value;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The match is on the AME delegate field only. Helpers carrying the Shuriken delegate are
        /// skipped even though they share this list.
        /// </summary>
        public void remove_RawAMEThreatClassificationCallback(Draberia.Protection.Interop._IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEventsV2_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEventsV2_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            if (((tmpEventSinkHelper.m_RawAMEThreatClassificationCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_RawAMEThreatClassificationCallbackDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        // Constructors
        public _IScannerEventsV2_EventProvider(object container) {
            // The cast fails right away with InvalidCastException for a non-container object. The
            // weak reference leaves the container's lifetime to the rest of the program.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Sinks are released before finalization is suppressed for this instance.
        /// </summary>
        public void Dispose() {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IScannerEventsV3_SinkHelper {
        
        /// <summary>
        /// Annotations arrives as a COM SAFEARRAY of BSTR strings and is marshaled to string[]. The
        /// helper passes it, with the other eight arguments, to its delegate without changes.
        /// </summary>
        public void RawDDSIGClassificationCallback([In] _DDSClassification Classification, [In] string HexSHA256Hash, [In] _ScanObjectType ObjectType, [In] int Address, [In] string FilePath, [In] int ClassificationFlags, [In] string ConfigurationFilename, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] [In] string[] Annotations, [In] string Description) {
            if ((this.m_RawDDSIGClassificationCallbackDelegate != null)) {
                this.m_RawDDSIGClassificationCallbackDelegate(Classification, HexSHA256Hash, ObjectType, Address, FilePath, ClassificationFlags, ConfigurationFilename, Annotations, Description);
            }
        }
        
        /// <summary>
        /// There is only one delegate field, so a fresh helper does nothing until the provider
        /// assigns it after Advise.
        /// </summary>
        internal _IScannerEventsV3_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_RawDDSIGClassificationCallbackDelegate = null;
        }
    }
    
    internal sealed partial class _IScannerEventsV3_EventProvider : IDisposable {
        
        /// <summary>
        /// Builds this provider's own 16-byte interface ID and asks the same kind of container for
        /// the matching connection point.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint retval = null;
            byte[] tmpStruct = new byte[16];
            
            tmpStruct[0] = 110;
            tmpStruct[1] = 99;
            tmpStruct[2] = 165;
            tmpStruct[3] = 109;
            tmpStruct[4] = 143;
            tmpStruct[5] = 205;
            tmpStruct[6] = 45;
            tmpStruct[7] = 79;
            tmpStruct[8] = 147;
            tmpStruct[9] = 81;
            tmpStruct[10] = 66;
            tmpStruct[11] = 112;
            tmpStruct[12] = 152;
            tmpStruct[13] = 94;
            tmpStruct[14] = 30;
            tmpStruct[15] = 179;
            System.Guid tmpGuid = new System.Guid(tmpStruct);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGuid, out retval);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(retval));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // Methods
        public void add_RawDDSIGClassificationCallback(Draberia.Protection.Interop._IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler value) {
            // Registers one DDSIG handler. Every helper in this provider's list carries this
            // single delegate type.
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                Draberia.Protection.Interop._IScannerEventsV3_SinkHelper tmpSinkHelper = new Draberia.Protection.Interop._IScannerEventsV3_SinkHelper();
                int tmpCookie = 0;
                // The cookie returned here is the only value Unadvise accepts later for this
                // connection.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_RawDDSIGClassificationCallbackDelegate = value;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes the first helper whose delegate equals value. With one event kind, cEventSinks
        /// counts only DDSIG helpers.
        /// </summary>
        public void remove_RawDDSIGClassificationCallback(Draberia.Protection.Interop._IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler value) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int iEventSink = 0;
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    if ((0 < cEventSinks)) {
                        do {
                            Draberia.Protection.Interop._IScannerEventsV3_SinkHelper tmpEventSinkHelper = ((Draberia.Protection.Interop._IScannerEventsV3_SinkHelper)(this.m_aEventSinkHelpers[iEventSink]));
                            if (((tmpEventSinkHelper.m_RawDDSIGClassificationCallbackDelegate != null) 
                                        && tmpEventSinkHelper.m_RawDDSIGClassificationCallbackDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(iEventSink);
                                this.m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
                                // Example: three helpers give a count of 3, and removing one stops
                                // here with two left. Only a removal that starts from a count of 1
                                // releases the connection point.
                                if ((cEventSinks > 1)) {
                                    break;
                                }
                                // The released connection point and the nulled list make the next
                                // add run Init and look up the connection point again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            iEventSink = (iEventSink + 1);
                        }
                        while ((iEventSink < cEventSinks));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        // Constructors
        public _IScannerEventsV3_EventProvider(object container) {
            // The cast checks the container's type at construction, and the weak reference does
            // not extend its lifetime.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// ReleaseSinks runs before finalization is suppressed.
        /// </summary>
        public void Dispose() {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IRTPControllerEvents_SinkHelper {
        
        /// <summary>
        /// The two strings arrive as BSTRs. The call reaches a handler only if a delegate was
        /// assigned to this field.
        /// </summary>
        public void ThreatDetectedCallback(
                    [In] int threatId, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string threatName, 
                    [In] int threatAction, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string threatPath) {
            if ((m_ThreatDetectedCallbackDelegate != null)) {
                m_ThreatDetectedCallbackDelegate(threatId, threatName, threatAction, threatPath);
            }
        }
        
        /// <summary>
        /// Forwards the new state value as is, and does nothing while no delegate is set.
        /// </summary>
        public void StateChangedCallback([In] _RTPState NewState) {
            if ((m_StateChangedCallbackDelegate != null)) {
                m_StateChangedCallbackDelegate(NewState);
            }
        }
        
        /// <summary>
        /// value arrives as a VARIANT, because UnmanagedType.Struct on an object parameter marshals
        /// that way, and reaches the delegate as a managed object.
        /// </summary>
        public void ConfigOptionChanged([In] _RTPConfigOptions option, [In] [MarshalAs(UnmanagedType.Struct)] object value) {
            if ((m_ConfigOptionChangedDelegate != null)) {
                m_ConfigOptionChangedDelegate(option, value);
            }
        }
        
        /// <summary>
        /// ID is unsigned while the other numbers are signed ints. All five arguments are passed to
        /// the delegate in the same order.
        /// </summary>
        public void PromptForActionCallback(
                    [In] uint ID, 
                    [In] int dwMessageType, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string strMessageText, 
                    [In] int dwTimeout, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string strTimeoutMessageText) {
            if ((m_PromptForActionCallbackDelegate != null)) {
                m_PromptForActionCallbackDelegate(ID, dwMessageType, strMessageText, dwTimeout, strTimeoutMessageText);
            }
        }
        
        /// <summary>
        /// Count is an unsigned 64-bit value and is passed through unchanged.
        /// </summary>
        public void ThreatCountChanged([In] ulong Count) {
            if ((m_ThreatCountChangedDelegate != null)) {
                m_ThreatCountChangedDelegate(Count);
            }
        }
        
        /// <summary>
        /// Here value is a BSTR string argument of the event, not a property setter value. It is
        /// passed on with the other three arguments.
        /// </summary>
        public void ExclusionNotification(
                    [In] _RtpExclusionEventType eventType, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string value, 
                    [In] _RtpExclusionType exclusionType, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string sourceId) {
            if ((m_ExclusionNotificationDelegate != null)) {
                m_ExclusionNotificationDelegate(eventType, value, exclusionType, sourceId);
            }
        }
        
        /// <summary>
        /// All six delegate fields start null, so every callback on a fresh helper does nothing
        /// until a delegate is assigned.
        /// </summary>
        internal _IRTPControllerEvents_SinkHelper() {
            m_dwCookie = 0;
            m_ThreatDetectedCallbackDelegate = null;
            m_StateChangedCallbackDelegate = null;
            m_ConfigOptionChangedDelegate = null;
            m_PromptForActionCallbackDelegate = null;
            m_ThreatCountChangedDelegate = null;
            m_ExclusionNotificationDelegate = null;
        }
    }
}
