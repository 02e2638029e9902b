/*
 * Turns COM connection-point callbacks for ServiceStopping, LogLevelChanged, LogFileChanged,
 * DelayedStartChanged and DelayIntervalChanged into .NET events. All five events share one
 * connection point and one list of sink helpers. Each added handler gets its own sink, advised
 * separately, and the sink's cookie is kept for unadvising. Init finds the connection point
 * through a weakly held container on the first add, or on the first add after a full teardown.
 * Removing the last remaining sink of any event releases the connection point. Every accessor
 * locks on the provider instance, so adds and removes are serialized.
 */
using System;
using RE = global::System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>EventProvider class to attach to connection point events.</summary>
    internal sealed partial class _IValreTecControllerEvents_EventProvider : global::System.Object, _IValreTecControllerEvents_Event, global::System.IDisposable
    {
        /// <summary>Weak reference to interface.</summary>
        private global::System.WeakReference m_wkConnectionPointContainer;

        /// <summary>Array of _IValreTecControllerEvents_SinkHelper instances receiving events.</summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>Connection point for _IValreTecControllerEvents event.</summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>Initialize event provider.</summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCp = null;
            // Interface ID of the callback interface, built with the Guid(byte[]) constructor. The
            // array's order must match that constructor's layout.
            global::System.Guid guid = new global::System.Guid(new byte[] { 116, 158, 218, 151, 143, 85, 133, 64, 174, 65, 106, 130, 237, 18, 208, 44 });
            ((RE::ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out pCp);
            // This field doubles as the "initialized" flag checked by every add accessor.
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCp));
            // A new list is needed because removing the last sink of any event sets the list to
            // null.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        public event global::Draberia.Protection.Interop._IValreTecControllerEvents_ServiceStoppingEventHandler ServiceStopping
        {
            add
            {
                // Locking on this serializes every add and remove across all five events, because
                // they share the same connection point and list.
                lock (this)
                {
                    // Only the first add, or the first add after a full teardown, pays for
                    // FindConnectionPoint.
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper();
                    int dwCookie;
                    // A separate Advise per handler means the COM side calls each sink on its own.
                    // One source event reaches every handler subscribed to it through its own
                    // sink.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    // Only this delegate is set on the new sink. Its other four raise methods do
                    // nothing when the COM side calls them.
                    sh.m_ServiceStoppingDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // A null list means nothing is advised, so removing a handler that was never
                    // added, or removing after teardown, does nothing.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    // n counts sinks of all five events. Subscribing one ServiceStopping and one
                    // LogFileChanged handler gives n = 2.
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate Equals matches on target and method, so the removal does not
                        // need the original delegate instance. Only one sink is removed per call.
                        if (sh.m_ServiceStoppingDelegate != null && sh.m_ServiceStoppingDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // With n = 2 from the example, removing the ServiceStopping handler
                            // keeps the connection. Removing the LogFileChanged handler afterwards
                            // sees n = 1 and releases it.
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Exits right after the removal. The loop bound n is stale once
                            // RemoveAt has shrunk the list.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern for LogLevelChanged. The sink passes the _SCLogLevel value straight to the
        /// handler.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEvents_LogLevelChangedEventHandler LogLevelChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper();
                    int dwCookie;
                    // The cookie returned here must reach the sink before any removal, because
                    // Unadvise relies on it.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    sh.m_LogLevelChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // Reaching this check after a full teardown returns early, even if handlers of
                    // other events were added and removed earlier.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Sinks of the other four events keep this delegate null, so they are
                        // excluded before Equals runs.
                        if (sh.m_LogLevelChangedDelegate != null && sh.m_LogLevelChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // The count taken before removal decides teardown. A count of 1 means
                            // this sink was the last of any event.
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern for LogFileChanged. The sink hands the string argument to the handler as
        /// received.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEvents_LogFileChangedEventHandler LogFileChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper();
                    int dwCookie;
                    // Each Advise adds one connection on the COM side, so subscribing the same
                    // handler twice results in two callbacks per event.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    sh.m_LogFileChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // No sinks are advised, so there is nothing to detach.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only the first sink whose LogFileChanged delegate equals value is
                        // detached. A duplicate subscription stays until a second remove.
                        if (sh.m_LogFileChangedDelegate != null && sh.m_LogFileChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (n <= 1)
                            {
                                // Releases the wrapper's hold on the connection point. Nulling the
                                // fields makes the next add go through Init again.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern for DelayedStartChanged, with the bool argument forwarded unchanged.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEvents_DelayedStartChangedEventHandler DelayedStartChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper();
                    int dwCookie;
                    // If Advise throws, the sink is never listed and the event keeps its previous
                    // subscribers.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    sh.m_DelayedStartChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // Returns early while the list is null. This avoids a null dereference when
                    // remove precedes any add.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A null DelayedStartChanged delegate marks a sink created for another
                        // event, and such a sink is skipped.
                        if (sh.m_DelayedStartChangedDelegate != null && sh.m_DelayedStartChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // For example, with three sinks listed, n = 3 and the connection
                            // stays. Only the removal that sees n = 1 releases it.
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern for DelayIntervalChanged, with the int argument passed straight through.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEvents_DelayIntervalChangedEventHandler DelayIntervalChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper();
                    int dwCookie;
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    // The delegate is stored after Advise, so an int callback arriving first finds
                    // null and is dropped by the sink.
                    sh.m_DelayIntervalChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    // The count spans all five events, not just DelayIntervalChanged sinks.
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matching by delegate equality removes at most one sink per call.
                        if (sh.m_DelayIntervalChangedDelegate != null && sh.m_DelayIntervalChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (n <= 1)
                            {
                                // After release, both fields are null until the next add of any
                                // event.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the container as object and casts it. A non-container argument throws here rather
        /// than later in Init.
        /// </summary>
        public _IValreTecControllerEvents_EventProvider(object pCPContainer)
            : base()
        {
            // Held weakly, so this provider does not extend the container's lifetime.
            this.m_wkConnectionPointContainer = new global::System.WeakReference((RE::ComTypes.IConnectionPointContainer)pCPContainer);
        }

        public void Dispose()
        {
            // Runs Finalize on this instance through reflection, then suppresses finalization so
            // the collector does not call it again.
            typeof(global::System.Object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
