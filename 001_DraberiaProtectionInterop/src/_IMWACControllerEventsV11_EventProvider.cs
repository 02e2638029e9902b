/*
 * Connects managed handlers to one COM event through a connection point that is found lazily. The
 * first add runs Init, which looks up the connection point and creates the helper list. Each add
 * then creates a sink helper, advises it, and records its cookie and handler. Remove finds the
 * first matching helper, unadvises it, and releases the connection point when no helpers remain,
 * so a later add runs Init again. A lock on the instance serializes every add and remove.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IMWACControllerEventsV11_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up the connection point for the event interface given by the fixed GUID on the
        /// weakly held container. The container must not have been collected yet; otherwise Target
        /// is null and the lookup call throws.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tmpEventGuid = new Guid(new byte[] {
                    80,
                    119,
                    215,
                    121,
                    224,
                    2,
                    81,
                    68,
                    167,
                    187,
                    82,
                    74,
                    205,
                    147,
                    221,
                    147});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpEventGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // Starts a fresh, empty list on every Init, so any earlier list is replaced rather
            // than reused.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_WebsiteBlockedNotificationCallbackV5(_IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler h)
        {
            // Set by Monitor.Enter only once the lock is acquired, which keeps the finally block
            // from exiting a monitor it never entered.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null connection point means there are no subscriptions yet, or the last one
                // was removed, so it has to be looked up again.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV11_SinkHelper helper = new _IMWACControllerEventsV11_SinkHelper();
                int tempInt = 0;
                // Registers the helper as a sink with the COM source; the cookie that comes back
                // is the only way to unregister it later.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                // Set after Advise, so an event raised during registration reaches a helper with a
                // null delegate and is ignored.
                helper.m_WebsiteBlockedNotificationCallbackV5Delegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one helper per call, the first whose delegate equals h; duplicate subscriptions
        /// need one remove each, and an unknown handler is a no-op.
        /// </summary>
        public void remove_WebsiteBlockedNotificationCallbackV5(_IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The helper list is null when there have been no subscriptions, or after the last
                // removal, and the method then returns without doing anything.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV11_SinkHelper helper = ((_IMWACControllerEventsV11_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality matches on the same method and target, not on the same
                        // delegate instance.
                        if (((helper.m_WebsiteBlockedNotificationCallbackV5Delegate != null) && (helper.m_WebsiteBlockedNotificationCallbackV5Delegate.Equals(h) != false)))
                        {
                            // The helper leaves the list first; breaking right after keeps the
                            // loop from using an index that has shifted.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // Example: three helpers leave numHelpers at 2 after one removal, so
                            // the connection point stays; it is released only when the count
                            // reaches 0.
                            if ((numHelpers == 0))
                            {
                                // Drops this wrapper's reference to the connection point; the null
                                // fields then send the next add back through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Keeps the container only as a weak reference so the provider does not extend its
        /// lifetime. A non-container object fails the cast here with InvalidCastException.
        /// </summary>
        public _IMWACControllerEventsV11_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)));
        }

        /// <summary>
        /// Runs ReleaseSinks for the sink cleanup, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            // The destructor is the implementation of IDispose::Dispose.
            // Tell the GC not to finalize.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
