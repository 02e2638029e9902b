/*
 * Maps COM connection-point callbacks for SystemPowerIdleChanged and SystemPowerSourceChanged,
 * each carrying a bool, onto .NET events. Adding a handler lazily looks up the connection point
 * through the weakly held container, advises a new sink holding only that handler, and records the
 * sink with its cookie. Removing a handler unadvises the first sink whose delegate equals it. When
 * that sink was the only one left of either event, the connection point is released and the list
 * dropped. Every add and remove runs under a lock on the provider.
 */
using System;
using RE = global::System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>EventProvider class to attach to connection point events.</summary>
    internal sealed partial class _IValreTecControllerEventsV3_EventProvider : global::System.Object, _IValreTecControllerEventsV3_Event, global::System.IDisposable
    {
        /// <summary>Weak reference to interface.</summary>
        private global::System.WeakReference m_wkConnectionPointContainer;

        /// <summary>Array of _IValreTecControllerEventsV3_SinkHelper instances receiving events.</summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>Connection point for _IValreTecControllerEventsV3 event.</summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>Initialize event provider.</summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCp = null;
            // Interface ID passed to FindConnectionPoint. It is produced through the Guid(byte[])
            // constructor, so the array must keep that constructor's byte layout.
            global::System.Guid guid = new global::System.Guid(new byte[] { 35, 133, 83, 80, 47, 170, 211, 64, 155, 88, 219, 81, 213, 189, 61, 74 });
            ((RE::ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out pCp);
            // A non-null value tells add that Init has already run.
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCp));
            // Recreated on every Init because the final removal discards the previous list.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        public event global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SystemPowerIdleChangedEventHandler SystemPowerIdleChanged
        {
            add
            {
                // The lock keeps lazy initialization and teardown from interleaving with another
                // thread's add or remove.
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper();
                    int dwCookie;
                    // Each handler gets its own Advise call. Two handlers therefore mean two COM
                    // connections, each with a distinct cookie.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    // The sink forwards the bool argument unchanged to this delegate and skips the
                    // call while the delegate is null.
                    sh.m_SystemPowerIdleChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // The list is null until the first add and again after the last removal. In
                    // both cases there is nothing to detach.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    // The count includes sinks for both events. For example, one
                    // SystemPowerIdleChanged sink and two SystemPowerSourceChanged sinks give n =
                    // 3.
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matching uses delegate equality, and only the first equal sink is taken.
                        // Sinks created for the other event have a null delegate here and are
                        // skipped.
                        if (sh.m_SystemPowerIdleChangedDelegate != null && sh.m_SystemPowerIdleChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // Compares against the count from before RemoveAt. With n = 3 the
                            // connection stays open, and only a removal that finds n = 1 releases
                            // it.
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one removal. The shrunk list would otherwise be indexed
                            // past its end with the stale n.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same subscribe and unsubscribe pattern, with the sink carrying only the
        /// SystemPowerSourceChanged delegate.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SystemPowerSourceChangedEventHandler SystemPowerSourceChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper();
                    int dwCookie;
                    // Advise must succeed before the sink is listed. If it throws, nothing is
                    // added to the list.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    sh.m_SystemPowerSourceChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Sinks created for SystemPowerIdleChanged hold null here, so only
                        // SystemPowerSourceChanged subscriptions can match.
                        if (sh.m_SystemPowerSourceChangedDelegate != null && sh.m_SystemPowerSourceChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (n <= 1)
                            {
                                // Drops the runtime callable wrapper's reference to the connection
                                // point. Clearing both fields makes the next add start again from
                                // Init.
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

        public _IValreTecControllerEventsV3_EventProvider(object pCPContainer)
            : base()
        {
            // The cast fails for objects that are not connection-point containers. The weak
            // reference leaves the container's lifetime to its other holders.
            this.m_wkConnectionPointContainer = new global::System.WeakReference((RE::ComTypes.IConnectionPointContainer)pCPContainer);
        }

        public void Dispose()
        {
            // Invokes Finalize through a non-public instance lookup, then suppresses finalization
            // so it is not repeated on collection.
            typeof(global::System.Object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
