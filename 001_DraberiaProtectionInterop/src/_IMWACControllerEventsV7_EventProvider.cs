/*
 * Lets managed code handle the RDPStateChangedCallback COM event. The container passed to the
 * constructor is held weakly, and its connection point is looked up by Init on the first add. Each
 * add advises a fresh sink helper and keeps it with its cookie. Each remove unadvises the helper
 * whose delegate equals the handler and releases the connection point when the list held only that
 * helper. Both operations hold the monitor on this instance.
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

    internal sealed partial class _IMWACControllerEventsV7_EventProvider : IDisposable
    {
        /// <summary>
        /// Reached only while m_ConnectionPoint is null. It throws if the container behind the weak
        /// reference is gone.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The IID that selects this event interface's connection point.
            Guid tmpIID = new Guid(new byte[] { 0x1b, 0x23, 0xf9, 0x24, 0x5e, 0x26, 0x66, 0x4c, 0xb1, 11, 0xd4, 0x38, 0xef, 0x1e, 0xb5, 0x10 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // A new list, replacing the one nulled by the last remove.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_RDPStateChangedCallback(_IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken records whether the monitor was entered, so Exit is only called in
                // that case.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV7_SinkHelper element = new _IMWACControllerEventsV7_SinkHelper();
                int dwCookie = 0;
                // Registers the sink and gets the cookie for the later Unadvise. A failure here
                // adds nothing.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Assigned after Advise; the helper's null check drops any event that arrives
                // first.
                element.m_RDPStateChangedCallbackDelegate = handler;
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
        /// Missing handlers and an empty provider are ignored. Only the first equal delegate is
        /// removed per call.
        /// </summary>
        public void remove_RDPStateChangedCallback(_IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler handler)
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
                        _IMWACControllerEventsV7_SinkHelper helper = (_IMWACControllerEventsV7_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_RDPStateChangedCallbackDelegate != null) && helper.m_RDPStateChangedCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count predates RemoveAt, so 1 means the list just became empty and
                            // the connection point can be released.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stopping here keeps the loop from reading past the shortened list.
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

        public _IMWACControllerEventsV7_EventProvider(object connectionPointContainer)
        {
            // A weak reference leaves the container's lifetime to its other owners. The cast
            // rejects objects that are not containers.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // After ReleaseSinks, finalization is suppressed.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
