/*
 * Routes three COM events, BFPStateChangedCallback, BFPSettingsChangedCallback and
 * BFPProtocolSettingsChangedCallback, to managed handlers through one connection point. The
 * container is held weakly and queried only when the first add of any kind calls Init. Every add
 * advises a new helper with just one of its three delegate fields set, so each sink forwards one
 * event kind. Each remove scans the shared list for the helper whose field for that kind equals
 * the handler, unadvises it, and releases the connection point only if no helpers of any kind
 * remain. All six add and remove methods serialize on the monitor of this instance.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed partial class _IMWACControllerEventsV6_EventProvider : IDisposable
    {
        /// <summary>
        /// Runs from whichever add finds m_ConnectionPoint null. A collected container makes Target
        /// null, and the FindConnectionPoint call then throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The IID of the event interface whose connection point is looked up.
            Guid tmpIID = new Guid(new byte[] { 0xfb, 0xb8, 0xe4, 0x55, 0x1c, 0x92, 0x51, 0x47, 0x8b, 0x2d, 0xae, 0x33, 0xbd, 0x7d, 11, 0x74 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // A single list is shared by helpers of all three event kinds.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Registers a sink for state events. Repeated adds of one handler register repeated sinks,
        /// each called per event.
        /// </summary>
        public void add_BFPStateChangedCallback(_IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken lets the finally block skip Exit when Enter did not take the lock.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV6_SinkHelper element = new _IMWACControllerEventsV6_SinkHelper();
                int dwCookie = 0;
                // The cookie from Advise is what Unadvise needs later. An exception here leaves
                // the list untouched.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // The other two delegate fields stay null, so this helper forwards only state
                // events.
                element.m_BFPStateChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only helpers whose state delegate equals handler match; helpers for the other kinds have
        /// a null state delegate and are passed over.
        /// </summary>
        public void remove_BFPStateChangedCallback(_IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMWACControllerEventsV6_SinkHelper helper = (_IMWACControllerEventsV6_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_BFPStateChangedCallbackDelegate != null) && helper.m_BFPStateChangedCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count before RemoveAt decides teardown. With the list [state S,
                            // settings T], removing S sees 2 and keeps the connection point for T.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so one remove undoes one add.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Adds a sink for settings events on the same connection point used by the other kinds.
        /// </summary>
        public void add_BFPSettingsChangedCallback(_IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV6_SinkHelper element = new _IMWACControllerEventsV6_SinkHelper();
                int dwCookie = 0;
                // Advise registers the sink and returns its cookie; if it throws, nothing is
                // added.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Assigned after Advise, so an earlier event finds null and is skipped by the
                // helper.
                element.m_BFPSettingsChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Leaves the state unchanged when nothing is registered or no settings helper holds an
        /// equal delegate.
        /// </summary>
        public void remove_BFPSettingsChangedCallback(_IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMWACControllerEventsV6_SinkHelper helper = (_IMWACControllerEventsV6_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A settings helper is found by delegate equality. Continuing the example
                        // [state S, settings T], removing T skips index 0 and matches index 1.
                        if ((helper.m_BFPSettingsChangedCallbackDelegate != null) && helper.m_BFPSettingsChangedCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // 1 means the removed helper was the only one of any kind, so the
                            // shared connection point is released and Init must run again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Adds a sink for protocol settings events, sharing the list and the connection point with
        /// the other two kinds.
        /// </summary>
        public void add_BFPProtocolSettingsChangedCallback(_IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV6_SinkHelper element = new _IMWACControllerEventsV6_SinkHelper();
                int dwCookie = 0;
                // The cookie identifies this sink for the matching Unadvise.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Only the protocol delegate is filled in, so this helper ignores state and
                // settings events.
                element.m_BFPProtocolSettingsChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes at most one protocol helper, and only one whose delegate equals handler.
        /// </summary>
        public void remove_BFPProtocolSettingsChangedCallback(_IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IMWACControllerEventsV6_SinkHelper helper = (_IMWACControllerEventsV6_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_BFPProtocolSettingsChangedCallbackDelegate != null) && helper.m_BFPProtocolSettingsChangedCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Teardown happens only when this was the last helper; protocol sinks
                            // do not tear down while state or settings sinks remain.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public _IMWACControllerEventsV6_EventProvider(object connectionPointContainer)
        {
            // The container is not kept alive by this provider. An argument that is not a
            // container fails the cast here rather than later in Init.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // Finalization is suppressed after ReleaseSinks returns.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
