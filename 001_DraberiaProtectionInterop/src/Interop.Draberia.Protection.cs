/*
 * Connects COM connection-point events from a container object to .NET delegates. Each event
 * provider finds one connection point on the container the first time a handler is added. For
 * every handler it then creates a sink helper, advises the helper on that connection point and
 * keeps it in a list together with its cookie. The sink helpers are the objects the COM side
 * calls, and each of their event methods passes its arguments on to the stored delegate when one
 * is set. Removing a handler unadvises the first helper whose delegate equals it, and removing the
 * last helper releases the connection point so that the next add runs Init again.
 */
namespace Draberia.Protection.Interop {
    internal sealed partial class _ICleanControllerEventsV4_EventProvider : _ICleanControllerEventsV4_Event, System.IDisposable {
        /// <summary>
        /// Short weak reference to the connection-point container passed to the constructor, so the
        /// provider does not keep the container alive; Init reads its Target each time it runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers currently advised, shared by the ShutdownService and StartMainUI add and
        /// remove methods; it is null before the first Init and again after the last helper is
        /// removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is open, and the add methods use that null as their signal to
        /// run Init; it is set back to null only by a remove that takes out the last helper.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for a fixed interface ID and starts an empty helper list;
        /// called only from the add methods, under the provider lock, while m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            byte[] iidBytes = new byte[16];
            iidBytes[0] = 213;
            iidBytes[1] = 73;
            iidBytes[2] = 56;
            iidBytes[3] = 152;
            iidBytes[4] = 233;
            iidBytes[5] = 191;
            iidBytes[6] = 233;
            iidBytes[7] = 67;
            iidBytes[8] = 169;
            iidBytes[9] = 160;
            iidBytes[10] = 203;
            iidBytes[11] = 175;
            iidBytes[12] = 188;
            iidBytes[13] = 145;
            iidBytes[14] = 127;
            iidBytes[15] = 57;
            // Guid(byte[]) needs exactly 16 bytes and reads the first four as a little-endian
            // Int32 and the next two pairs as little-endian Int16 values, so the array order here
            // is not the order of the usual text form.
            System.Guid iid = new System.Guid(iidBytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            // Replacing the list is harmless here because Init runs only when m_ConnectionPoint is
            // null, and that happens only before any add or after the list was already dropped.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Adds one subscription per call: a new helper is advised and recorded, so adding the same
        /// handler twice creates two connections and the handler runs twice for each event.
        /// </summary>
        public void add_ShutdownService(_ICleanControllerEventsV4_ShutdownServiceEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                // The overload with lockTaken sets the flag only once the monitor is actually
                // held, which lets the finally block decide whether Exit is owed.
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // The first add, and the first add after the last remove, opens the connection
                // here before anything is advised.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                // Each handler gets its own helper, so each handler has its own cookie and can be
                // unadvised without touching the others.
                _ICleanControllerEventsV4_SinkHelper helper = new _ICleanControllerEventsV4_SinkHelper();
                int cookie = default(int);
                // Advise hands the helper to the COM object as the event sink and returns a
                // cookie; if it throws, the helper is never recorded and the lock is still
                // released.
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ShutdownServiceDelegate = handler;
                // Keeping the helper in the list keeps it reachable and is the only record remove
                // has of which cookie belongs to which handler.
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                // Exit is called only when Enter succeeded, because calling Exit on a monitor this
                // thread does not hold throws.
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Scans the helpers from the front and unadvises the first whose ShutdownService delegate
        /// equals the handler; a handler that was never added, or a call made before any add,
        /// changes nothing.
        /// </summary>
        public void remove_ShutdownService(_ICleanControllerEventsV4_ShutdownServiceEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // A null list means no connection is open, so there is nothing to unadvise.
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV4_SinkHelper helper = (_ICleanControllerEventsV4_SinkHelper)m_aEventSinkHelpers[index];
                            // Helpers created by add_StartMainUI have a null ShutdownService
                            // delegate and are skipped. Delegate.Equals matches on target and
                            // method, so a different delegate instance wrapping the same method on
                            // the same object still matches. A handler added as null is never
                            // matched here.
                            if (helper.m_ShutdownServiceDelegate != null && ((System.Delegate)helper.m_ShutdownServiceDelegate).Equals((object)handler)) {
                                // The helper leaves the list before Unadvise is called, so if
                                // Unadvise throws, the helper is already gone from the list.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was read before RemoveAt, so count <= 1 means the helper
                                // just removed was the only entry. For example, with two helpers
                                // count is 2 and the connection point is kept; with one helper
                                // count is 1 and the connection point is released.
                                if (count <= 1) {
                                    // Lowers the reference count on the runtime callable wrapper
                                    // for the connection point; clearing the field right after
                                    // stops any later use of the released wrapper.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing the list as well puts the provider back in its
                                    // starting state, so remove calls are no-ops and the next add
                                    // runs Init.
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed, and stopping here also keeps
                                // the loop from reading indexes that moved after RemoveAt.
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Shares the one connection point and helper list with add_ShutdownService, and each
        /// helper it creates carries only a StartMainUI delegate.
        /// </summary>
        public void add_StartMainUI(_ICleanControllerEventsV4_StartMainUIEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ICleanControllerEventsV4_SinkHelper helper = new _ICleanControllerEventsV4_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_StartMainUIDelegate = handler;
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Example with the list holding [A with a ShutdownService delegate, B with StartMainUI
        /// handler h]: count is 2, A's StartMainUI delegate is null so index goes to 1, B matches
        /// and is removed and unadvised, and because 2 &gt; 1 the connection point stays open for
        /// A.
        /// </summary>
        public void remove_StartMainUI(_ICleanControllerEventsV4_StartMainUIEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV4_SinkHelper helper = (_ICleanControllerEventsV4_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_StartMainUIDelegate != null && ((System.Delegate)helper.m_StartMainUIDelegate).Equals((object)handler)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // This test uses the total list count, which includes helpers of
                                // both events, so the connection point is released only when no
                                // subscription of either kind remains.
                                if (count <= 1) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Casting to IConnectionPointContainer throws InvalidCastException when the object does
        /// not support that interface, so a bad container is caught here rather than at the first
        /// add. Passing false makes this a short weak reference.
        /// </summary>
        public _ICleanControllerEventsV4_EventProvider(object container) {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        /// <summary>
        /// Hands all teardown to ReleaseSinks; Dispose itself does not take the provider lock.
        /// </summary>
        public void Dispose() {
            ReleaseSinks();
            // Tells the garbage collector not to run a finalizer for this object, because Dispose
            // has already done the cleanup.
            System.GC.SuppressFinalize((object)this);
        }
    }
    /// <summary>
    /// FHidden marks the type as hidden in type-library browsers, and ClassInterfaceType.None means
    /// no class interface is generated, so COM sees only the event interface the helper implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICleanControllerEventsV5_SinkHelper : _ICleanControllerEventsV5 {
        /// <summary>
        /// Delegate that receives QuarantinePruningAgeChanged calls; it is assigned by the
        /// provider's add method after Advise.
        /// </summary>
        public _ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler m_QuarantinePruningAgeChangedDelegate;
        /// <summary>
        /// Cookie returned by Advise, which the provider passes to Unadvise when this helper is
        /// removed; it stays 0 until add stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes the age value through unchanged; when no delegate is set the call does nothing
        /// and throws nothing back to the COM caller.
        /// </summary>
        public void QuarantinePruningAgeChanged(ushort age) {
            if (m_QuarantinePruningAgeChangedDelegate != null) {
                m_QuarantinePruningAgeChangedDelegate(age);
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, can create helpers.
        /// </summary>
        internal _ICleanControllerEventsV5_SinkHelper() {
            m_dwCookie = 0;
            m_QuarantinePruningAgeChangedDelegate = null;
        }
    }
    internal sealed partial class _ICleanControllerEventsV5_EventProvider : _ICleanControllerEventsV5_Event, System.IDisposable {
        /// <summary>
        /// The V5 provider follows the same pattern as the V4 one but serves a single event, so
        /// every helper in its list belongs to QuarantinePruningAgeChanged.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same steps as the V4 Init but with its own interface ID; it must run with the lock held
        /// and with the container still alive.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            byte[] iidBytes = new byte[16];
            iidBytes[0] = 253;
            iidBytes[1] = 132;
            iidBytes[2] = 48;
            iidBytes[3] = 80;
            iidBytes[4] = 67;
            iidBytes[5] = 7;
            iidBytes[6] = 199;
            iidBytes[7] = 70;
            iidBytes[8] = 131;
            iidBytes[9] = 63;
            iidBytes[10] = 208;
            iidBytes[11] = 5;
            iidBytes[12] = 126;
            iidBytes[13] = 138;
            iidBytes[14] = 197;
            iidBytes[15] = 5;
            System.Guid iid = new System.Guid(iidBytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Advise comes before the delegate is assigned, and because QuarantinePruningAgeChanged
        /// checks for null, a callback that arrives between the two steps does nothing.
        /// </summary>
        public void add_QuarantinePruningAgeChanged(_ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ICleanControllerEventsV5_SinkHelper helper = new _ICleanControllerEventsV5_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_QuarantinePruningAgeChangedDelegate = handler;
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// All helpers here share one event, so the null check only skips helpers added with a null
        /// handler. Those helpers are never matched and stay advised until ReleaseSinks runs.
        /// </summary>
        public void remove_QuarantinePruningAgeChanged(_ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV5_SinkHelper helper = (_ICleanControllerEventsV5_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_QuarantinePruningAgeChangedDelegate != null && ((System.Delegate)helper.m_QuarantinePruningAgeChangedDelegate).Equals((object)handler)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // With one event type, count <= 1 simply means the last
                                // subscription is being removed, which closes the connection until
                                // the next add.
                                if (count <= 1) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Only the container reference is stored here; no COM call happens until the first add
        /// runs Init.
        /// </summary>
        public _ICleanControllerEventsV5_EventProvider(object container) {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        /// <summary>
        /// Disposes without taking the provider lock; any cleanup of advised helpers is left to
        /// ReleaseSinks.
        /// </summary>
        public void Dispose() {
            ReleaseSinks();
            System.GC.SuppressFinalize((object)this);
        }
    }
    /// <summary>
    /// Marked hidden and without a class interface, like the V5 helper, so COM reaches it only
    /// through the V6 event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICleanControllerEventsV6_SinkHelper : _ICleanControllerEventsV6 {
        /// <summary>
        /// Delegate that receives QuarantineItemAddedV2 calls; it is null until the provider's add
        /// method assigns it.
        /// </summary>
        public _ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler m_QuarantineItemAddedV2Delegate;
        /// <summary>
        /// Cookie from Advise, which Unadvise needs to break this helper's connection.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes all seventeen arguments to the delegate in the same order and without changes,
        /// and does nothing when no delegate is set.
        /// </summary>
        public void QuarantineItemAddedV2(_ClientType clientType, string itemId, string threatName, string vendor, string category, string path, string location, string hash, _CCObjectType objectType, int size, int flags, string timestamp, string quarantinePath, string detectionId, _QuarantineResult result, string details, _CCLinkType linkType) {
            if (m_QuarantineItemAddedV2Delegate != null) {
                m_QuarantineItemAddedV2Delegate(clientType, itemId, threatName, vendor, category, path, location, hash, objectType, size, flags, timestamp, quarantinePath, detectionId, result, details, linkType);
            }
        }
        /// <summary>
        /// The cookie starts at 0 and the delegate at null; the provider fills in both after Advise
        /// returns.
        /// </summary>
        internal _ICleanControllerEventsV6_SinkHelper() {
            m_dwCookie = 0;
            m_QuarantineItemAddedV2Delegate = null;
        }
    }
    internal sealed partial class _ICleanControllerEventsV6_EventProvider : _ICleanControllerEventsV6_Event, System.IDisposable {
        /// <summary>
        /// Weak reference to the container, so the provider neither owns nor extends the
        /// container's lifetime.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Uses the V6 interface ID; like the other Init methods it discards any previous list and
        /// must run only while m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            byte[] iidBytes = new byte[16];
            iidBytes[0] = 167;
            iidBytes[1] = 192;
            iidBytes[2] = 83;
            iidBytes[3] = 129;
            iidBytes[4] = 23;
            iidBytes[5] = 172;
            iidBytes[6] = 42;
            iidBytes[7] = 69;
            iidBytes[8] = 147;
            iidBytes[9] = 136;
            iidBytes[10] = 53;
            iidBytes[11] = 143;
            iidBytes[12] = 120;
            iidBytes[13] = 36;
            iidBytes[14] = 120;
            iidBytes[15] = 212;
            System.Guid iid = new System.Guid(iidBytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each call advises one more helper, so the order of entries in m_aEventSinkHelpers
        /// follows the order in which handlers were added.
        /// </summary>
        public void add_QuarantineItemAddedV2(_ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ICleanControllerEventsV6_SinkHelper helper = new _ICleanControllerEventsV6_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_QuarantineItemAddedV2Delegate = handler;
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Removes only the earliest-added helper whose delegate equals the handler. When the same
        /// handler was added twice, one call leaves the second subscription in place.
        /// </summary>
        public void remove_QuarantineItemAddedV2(_ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV6_SinkHelper helper = (_ICleanControllerEventsV6_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_QuarantineItemAddedV2Delegate != null && ((System.Delegate)helper.m_QuarantineItemAddedV2Delegate).Equals((object)handler)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Takes the container as object and casts it at once, so the weak reference only ever
        /// holds an IConnectionPointContainer.
        /// </summary>
        public _ICleanControllerEventsV6_EventProvider(object container) {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        /// <summary>
        /// Calls ReleaseSinks first and then suppresses finalization.
        /// </summary>
        public void Dispose() {
            ReleaseSinks();
            System.GC.SuppressFinalize((object)this);
        }
    }
    /// <summary>
    /// Hidden and without a class interface, so the COM side sees only the V7 event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICleanControllerEventsV7_SinkHelper : _ICleanControllerEventsV7 {
        /// <summary>
        /// Delegate that receives MassUnquarantineItemRestoredStatus calls; it is set by the
        /// provider after Advise.
        /// </summary>
        public _ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler m_MassUnquarantineItemRestoredStatusDelegate;
        /// <summary>
        /// Connection cookie used by the provider to Unadvise this helper; it stays 0 until add
        /// stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes every argument through unchanged, including progress, and does nothing when no
        /// delegate is set.
        /// </summary>
        public void MassUnquarantineItemRestoredStatus(_ClientType clientType, string itemId, string path, string message, _CCErrorCode errorCode, int progress) {
            if (m_MassUnquarantineItemRestoredStatusDelegate != null) {
                m_MassUnquarantineItemRestoredStatusDelegate(clientType, itemId, path, message, errorCode, progress);
            }
        }
        /// <summary>
        /// Starts with no delegate and cookie 0; the provider assigns both during add.
        /// </summary>
        internal _ICleanControllerEventsV7_SinkHelper() {
            m_dwCookie = 0;
            m_MassUnquarantineItemRestoredStatusDelegate = null;
        }
    }
    internal sealed partial class _ICleanControllerEventsV7_EventProvider : _ICleanControllerEventsV7_Event, System.IDisposable {
        /// <summary>
        /// The provider holds the container only weakly, so the container can be collected even
        /// while this provider exists.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds the connection point for the V7 event interface on the container and starts a new
        /// empty helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            byte[] iidBytes = new byte[16];
            iidBytes[0] = 249;
            iidBytes[1] = 254;
            iidBytes[2] = 73;
            iidBytes[3] = 225;
            iidBytes[4] = 220;
            iidBytes[5] = 241;
            iidBytes[6] = 148;
            iidBytes[7] = 72;
            iidBytes[8] = 138;
            iidBytes[9] = 142;
            iidBytes[10] = 170;
            iidBytes[11] = 83;
            iidBytes[12] = 246;
            iidBytes[13] = 128;
            iidBytes[14] = 126;
            iidBytes[15] = 253;
            System.Guid iid = new System.Guid(iidBytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Runs under the provider lock and opens the connection first if needed, then advises a
        /// new helper that carries this handler.
        /// </summary>
        public void add_MassUnquarantineItemRestoredStatus(_ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ICleanControllerEventsV7_SinkHelper helper = new _ICleanControllerEventsV7_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MassUnquarantineItemRestoredStatusDelegate = handler;
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Uses the same first-match scan as the other remove methods; when nothing matches the
        /// loop ends with index equal to count and nothing changes.
        /// </summary>
        public void remove_MassUnquarantineItemRestoredStatus(_ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV7_SinkHelper helper = (_ICleanControllerEventsV7_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_MassUnquarantineItemRestoredStatusDelegate != null && ((System.Delegate)helper.m_MassUnquarantineItemRestoredStatusDelegate).Equals((object)handler)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// A container that does not support IConnectionPointContainer fails the cast here with
        /// InvalidCastException.
        /// </summary>
        public _ICleanControllerEventsV7_EventProvider(object container) {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        /// <summary>
        /// Calls ReleaseSinks and then tells the garbage collector no finalizer needs to run.
        /// </summary>
        public void Dispose() {
            ReleaseSinks();
            System.GC.SuppressFinalize((object)this);
        }
    }
    /// <summary>
    /// Hidden and without a class interface, so COM reaches it only through the V8 event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICleanControllerEventsV8_SinkHelper : _ICleanControllerEventsV8 {
        /// <summary>
        /// Delegate that receives MassUnquarantineComplete calls; it is set by the provider during
        /// add.
        /// </summary>
        public _ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler m_MassUnquarantineCompleteDelegate;
        /// <summary>
        /// Cookie returned by Advise for this helper's connection.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The event has no arguments, so it only invokes the delegate when one is set.
        /// </summary>
        public void MassUnquarantineComplete() {
            if (m_MassUnquarantineCompleteDelegate != null) {
                m_MassUnquarantineCompleteDelegate();
            }
        }
        /// <summary>
        /// Begins with cookie 0 and no delegate until the provider sets both.
        /// </summary>
        internal _ICleanControllerEventsV8_SinkHelper() {
            m_dwCookie = 0;
            m_MassUnquarantineCompleteDelegate = null;
        }
    }
    internal sealed partial class _ICleanControllerEventsV8_EventProvider : _ICleanControllerEventsV8_Event, System.IDisposable {
        /// <summary>
        /// Held only weakly, so calls to Init after the container has been collected cannot reach
        /// the connection point.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the V8 connection point and starts a fresh helper list; reached only from add
        /// while m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            byte[] iidBytes = new byte[16];
            iidBytes[0] = 129;
            iidBytes[1] = 82;
            iidBytes[2] = 160;
            iidBytes[3] = 215;
            iidBytes[4] = 158;
            iidBytes[5] = 219;
            iidBytes[6] = 2;
            iidBytes[7] = 78;
            iidBytes[8] = 150;
            iidBytes[9] = 128;
            iidBytes[10] = 228;
            iidBytes[11] = 216;
            iidBytes[12] = 60;
            iidBytes[13] = 218;
            iidBytes[14] = 166;
            iidBytes[15] = 171;
            System.Guid iid = new System.Guid(iidBytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// One helper and one Advise per call; the helper is recorded only after Advise succeeds,
        /// so the list never holds a helper without a cookie.
        /// </summary>
        public void add_MassUnquarantineComplete(_ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ICleanControllerEventsV8_SinkHelper helper = new _ICleanControllerEventsV8_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MassUnquarantineCompleteDelegate = handler;
                m_aEventSinkHelpers.Add((object)helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// When the matched helper was the only one, the connection point is released and both
        /// fields are cleared, so the next add runs Init again.
        /// </summary>
        public void remove_MassUnquarantineComplete(_ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler handler) {
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count) {
                        do {
                            _ICleanControllerEventsV8_SinkHelper helper = (_ICleanControllerEventsV8_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_MassUnquarantineCompleteDelegate != null && ((System.Delegate)helper.m_MassUnquarantineCompleteDelegate).Equals((object)handler)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        } while (index < count);
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        /// <summary>
        /// Stores a weak reference to the container; the connection point is looked up later, in
        /// Init.
        /// </summary>
        public _ICleanControllerEventsV8_EventProvider(object container) {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        /// <summary>
        /// Calls ReleaseSinks and then suppresses finalization.
        /// </summary>
        public void Dispose() {
            ReleaseSinks();
            System.GC.SuppressFinalize((object)this);
        }
    }
    /// <summary>
    /// Hidden and without a class interface, so COM reaches it only through the V9 event interface.
    /// This helper has four event methods.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICleanControllerEventsV9_SinkHelper : _ICleanControllerEventsV9 {
        /// <summary>
        /// Delegates for the four V9 events. Each one starts null, and the matching event method
        /// calls it only when it is set.
        /// </summary>
        public _ICleanControllerEventsV9_CleanFeatureEnabledChangedEventHandler m_CleanFeatureEnabledChangedDelegate;
        public _ICleanControllerEventsV9_QuarantineItemsDeletionStartedEventHandler m_QuarantineItemsDeletionStartedDelegate;
        public _ICleanControllerEventsV9_QuarantineItemsDeletionStatusEventHandler m_QuarantineItemsDeletionStatusDelegate;
        public _ICleanControllerEventsV9_QuarantineItemsDeletionCompleteEventHandler m_QuarantineItemsDeletionCompleteDelegate;
        /// <summary>
        /// A single cookie per helper, so one helper represents one Advise call whichever of its
        /// delegates are filled in.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes the feature and its new enabled flag on to the delegate, or does nothing when the
        /// delegate is null.
        /// </summary>
        public void CleanFeatureEnabledChanged(_CleanFeature feature, bool enabled) {
            if (m_CleanFeatureEnabledChangedDelegate != null) {
                m_CleanFeatureEnabledChangedDelegate(feature, enabled);
            }
        }
        /// <summary>
        /// Passes the client type and operation ID on unchanged when a delegate is set.
        /// </summary>
        public void QuarantineItemsDeletionStarted(_ClientType clientType, string operationId) {
            if (m_QuarantineItemsDeletionStartedDelegate != null) {
                m_QuarantineItemsDeletionStartedDelegate(clientType, operationId);
            }
        }
        /// <summary>
        /// Passes the client type, operation ID and item ID on unchanged; a null delegate makes the
        /// call do nothing.
        /// </summary>
        public void QuarantineItemsDeletionStatus(_ClientType clientType, string operationId, string itemId) {
            if (m_QuarantineItemsDeletionStatusDelegate != null) {
                m_QuarantineItemsDeletionStatusDelegate(clientType, operationId, itemId);
            }
        }
        /// <summary>
        /// Passes the client type and operation ID on unchanged when a delegate is set.
        /// </summary>
        public void QuarantineItemsDeletionComplete(_ClientType clientType, string operationId) {
            if (m_QuarantineItemsDeletionCompleteDelegate != null) {
                m_QuarantineItemsDeletionCompleteDelegate(clientType, operationId);
            }
        }
        /// <summary>
        /// Clears the cookie and all four delegates, so a helper starts with every event method
        /// doing nothing.
        /// </summary>
        internal _ICleanControllerEventsV9_SinkHelper() {
            m_dwCookie = 0;
            m_CleanFeatureEnabledChangedDelegate = null;
            m_QuarantineItemsDeletionStartedDelegate = null;
            m_QuarantineItemsDeletionStatusDelegate = null;
            m_QuarantineItemsDeletionCompleteDelegate = null;
        }
    }
}
