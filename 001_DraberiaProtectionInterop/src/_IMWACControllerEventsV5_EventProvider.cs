/*
 * Connects two COM events, PromptForActionCallback and ThreatDetectedCallback, to managed handlers
 * through one connection point and one shared list of sink helpers. The first add of either kind
 * runs Init, which finds the connection point through the weakly held container. Each add advises
 * a new helper with only its own delegate field set, so a helper forwards one event kind. A remove
 * searches the shared list for a helper whose field for that kind equals the handler and unadvises
 * it. The connection point is released only when that helper was the last one of any kind. All
 * adds and removes lock on this instance.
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

    internal sealed partial class _IMWACControllerEventsV5_EventProvider : IDisposable
    {
        /// <summary>
        /// Lazy setup shared by both add methods. It runs only while m_ConnectionPoint is null, and
        /// it throws if the weakly held container has been collected.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The IID of the event interface whose connection point this provider uses.
            Guid tmpIID = new Guid(new byte[] { 240, 20, 0x3e, 0x6a, 0xf5, 1, 0x2e, 0x49, 170, 0x97, 0x3d, 0x88, 9, 0x41, 0xd8, 20 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // One list holds helpers of both event kinds.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call adds a separate sink, so adding the same handler twice makes it run twice per
        /// event.
        /// </summary>
        public void add_PromptForActionCallback(_IMWACControllerEventsV5_PromptForActionCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // The lockTaken flag ensures the finally block exits only a monitor that was
                // entered.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV5_SinkHelper element = new _IMWACControllerEventsV5_SinkHelper();
                int dwCookie = 0;
                // Advise hands the helper to the connection point as a sink and yields the cookie
                // later passed to Unadvise. If it throws, the list is left unchanged.
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Only this field is set, and the helper's ThreatDetectedCallback delegate stays
                // null, so this sink forwards prompt events only.
                element.m_PromptForActionCallbackDelegate = handler;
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
        /// Helpers for the other event kind are skipped because their prompt delegate is null. For
        /// example, with the list [threat T, prompt P], removing P skips index 0, removes index 1
        /// and keeps the connection point because count was 2.
        /// </summary>
        public void remove_PromptForActionCallback(_IMWACControllerEventsV5_PromptForActionCallbackEventHandler handler)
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
                        _IMWACControllerEventsV5_SinkHelper helper = (_IMWACControllerEventsV5_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_PromptForActionCallbackDelegate != null) && helper.m_PromptForActionCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was taken before RemoveAt, so 1 means the list is now empty.
                            // Releasing here forces the next add of either kind to run Init again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Ends the scan after the first match, so a duplicate handler needs a
                            // second remove.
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
        /// Mirrors the prompt add but sets the threat delegate, so a single connection point
        /// carries sinks for both kinds.
        /// </summary>
        public void add_ThreatDetectedCallback(_IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IMWACControllerEventsV5_SinkHelper element = new _IMWACControllerEventsV5_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out dwCookie);
                element.m_dwCookie = dwCookie;
                // Set after Advise; an event arriving earlier hits the helper's null check and is
                // dropped.
                element.m_ThreatDetectedCallbackDelegate = handler;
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
        /// A handler that was never added, or an empty provider, is ignored without error.
        /// </summary>
        public void remove_ThreatDetectedCallback(_IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler handler)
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
                        _IMWACControllerEventsV5_SinkHelper helper = (_IMWACControllerEventsV5_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A helper created for prompt events has a null threat delegate and never
                        // matches here.
                        if ((helper.m_ThreatDetectedCallbackDelegate != null) && helper.m_ThreatDetectedCallbackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Nulling the list, as well as the connection point, makes later
                                // removes return at once until an add runs Init again.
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

        public _IMWACControllerEventsV5_EventProvider(object connectionPointContainer)
        {
            // The weak reference means the provider does not extend the container's lifetime. A
            // non-container argument makes the cast throw.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // Finalization is suppressed once ReleaseSinks has run.
            this.ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
