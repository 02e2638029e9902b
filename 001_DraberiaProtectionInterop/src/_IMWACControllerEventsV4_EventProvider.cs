/*
 * Bridges the COM event WebsiteBlockedNotificationCallbackV3 to managed handlers. The constructor
 * stores a weak reference to the connection point container, and nothing is looked up until the
 * first add calls Init. Every add advises a new sink helper carrying one handler and keeps it in
 * m_aEventSinkHelpers. Every remove finds the helper by delegate equality and unadvises it,
 * dropping the connection point once the list held only that helper. Both paths hold the monitor
 * on this object, so m_ConnectionPoint and the list always change together.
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

    internal sealed partial class _IMWACControllerEventsV4_EventProvider : IDisposable
    {
        /// <summary>
        /// Called only when m_ConnectionPoint is null. A collected container leaves Target null,
        /// and the interface call on it then throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The IID that picks this event interface's connection point out of the container.
            Guid tmpIID = new Guid(new byte[] { 0x75, 0xd7, 0x75, 0xf2, 0x22, 0x3a, 90, 0x4c, 0xb9, 0xad, 0x6f, 0xe8, 0, 0x83, 4, 0xd0 });

            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

            this.m_ConnectionPoint = tmpConnectionPoint;
            // A new list each time, because the last remove nulls the previous one.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_WebsiteBlockedNotificationCallbackV3(_IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // Monitor.Enter with lockTaken lets the finally block release the lock only if it
                // was acquired.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV4_SinkHelper element = new _IMWACControllerEventsV4_SinkHelper();
                int dwCookie = 0;
                // The returned cookie is the only handle Unadvise accepts for this sink, so it is
                // saved on the helper next.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Set after Advise, so an event arriving in between sees a null delegate and is
                // skipped by the helper.
                element.m_WebsiteBlockedNotificationCallbackV3Delegate = handler;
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
        /// An unknown handler, or a call with no sinks registered, leaves everything unchanged.
        /// Only the first helper with an equal delegate is removed.
        /// </summary>
        public void remove_WebsiteBlockedNotificationCallbackV3(_IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler handler)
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
                        _IMWACControllerEventsV4_SinkHelper helper = (_IMWACControllerEventsV4_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_WebsiteBlockedNotificationCallbackV3Delegate != null) && helper.m_WebsiteBlockedNotificationCallbackV3Delegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt. A value of 1 means no sinks
                            // remain, so the connection point is released and both fields are
                            // nulled for the next add to re-run Init.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one removal, which also keeps i within the list that
                            // just shrank.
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

        public _IMWACControllerEventsV4_EventProvider(object connectionPointContainer)
        {
            // Holding the container weakly leaves its lifetime to other references. The cast fails
            // at construction if the object is not a container.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // After ReleaseSinks, finalization is suppressed for this instance.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
