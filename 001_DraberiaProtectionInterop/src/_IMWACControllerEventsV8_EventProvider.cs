/*
 * Hooks managed handlers to the WebsiteBlockedNotificationCallbackV4 COM event. Construction only
 * stores a weak reference to the container; the first add calls Init to obtain the connection
 * point and a list of sink helpers. Adding advises a new helper and records its cookie and
 * handler. Removing unadvises the helper with an equal delegate and, if the list held only that
 * helper, releases the connection point and nulls both fields. Adds and removes are serialized by
 * the monitor on this instance.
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

    internal sealed partial class _IMWACControllerEventsV8_EventProvider : IDisposable
    {
        /// <summary>
        /// Runs when no connection point is held yet. A collected container turns Target into null,
        /// and the lookup then throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // IID of the event interface this provider connects to.
            Guid tmpIID = new Guid(new byte[] { 180, 0x6a, 0x58, 0xfb, 0xf2, 0x56, 250, 0x4e, 0x97, 0x56, 0xee, 0x9a, 0x39, 0x9b, 0x44, 0xde });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // Starts an empty list for the new connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_WebsiteBlockedNotificationCallbackV4(_IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // The lockTaken pattern makes the finally block exit only a monitor that was
                // entered.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV8_SinkHelper element = new _IMWACControllerEventsV8_SinkHelper();
                int dwCookie = 0;
                // The cookie from Advise is what Unadvise needs to end this connection. If Advise
                // throws, the list is unchanged.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Events arriving before this line see a null delegate and are dropped by the
                // helper.
                element.m_WebsiteBlockedNotificationCallbackV4Delegate = handler;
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
        /// Without a matching helper nothing changes. A handler added twice must be removed twice.
        /// </summary>
        public void remove_WebsiteBlockedNotificationCallbackV4(_IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler handler)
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
                        _IMWACControllerEventsV8_SinkHelper helper = (_IMWACControllerEventsV8_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_WebsiteBlockedNotificationCallbackV4Delegate != null) && helper.m_WebsiteBlockedNotificationCallbackV4Delegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Since count is the size before removal, 1 means no sinks remain. For
                            // example, with two handlers the first remove keeps the connection
                            // point and the second releases it.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // One match per call; leaving also avoids stale indexes after
                            // RemoveAt.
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

        public _IMWACControllerEventsV8_EventProvider(object connectionPointContainer)
        {
            // The provider does not keep the container alive, and the cast fails for non-container
            // objects.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // Finalization is suppressed after ReleaseSinks.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
