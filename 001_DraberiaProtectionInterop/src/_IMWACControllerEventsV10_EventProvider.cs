/*
 * Lets managed code subscribe to one COM event through a connection point, creating one sink
 * helper per handler. The first add calls Init to find the connection point; each add then creates
 * a helper, registers it with Advise, stores the returned cookie and the handler on the helper,
 * and keeps the helper in a list. Remove looks for a helper whose delegate equals the handler,
 * unadvises it by its cookie, and once the list is empty releases the connection point and drops
 * the list. After that, the next add starts again from Init. Add and remove both lock on this
 * instance.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IMWACControllerEventsV10_EventProvider : IDisposable
    {
        /// <summary>
        /// Asks the container behind the weak reference for the connection point of the event
        /// interface given by the fixed GUID, then starts an empty helper list. The container must
        /// still be alive: if it has been collected, Target is null and the call on it throws.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tmpEventGuid = new Guid(new byte[] {
                    199,
                    104,
                    241,
                    143,
                    9,
                    166,
                    55,
                    66,
                    160,
                    118,
                    228,
                    97,
                    51,
                    75,
                    244,
                    234});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpEventGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_BgToggleSettingsChangedCallback(_IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler h)
        {
            // Monitor.Enter with ref lockTaken sets the flag only once the lock is held, so the
            // finally block releases only a lock that was actually taken.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // This field is null before the first subscription and again after the last one is
                // removed, so Init runs in both cases.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV10_SinkHelper helper = new _IMWACControllerEventsV10_SinkHelper();
                int tempInt = 0;
                // Advise gives the helper to the COM source as its sink and returns a cookie for
                // this registration; Unadvise later needs exactly that cookie.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                // The delegate is assigned after Advise, so an event that arrives in between finds
                // it null and the helper drops it.
                helper.m_BgToggleSettingsChangedCallbackDelegate = h;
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
        /// Removes at most one registration, the first helper whose delegate equals h. If the same
        /// handler was added twice there are two helpers, so it has to be removed twice. A handler
        /// that is not found changes nothing.
        /// </summary>
        public void remove_BgToggleSettingsChangedCallback(_IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null when nothing was ever added, or after the last helper was removed, and then
                // there is nothing to do.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV10_SinkHelper helper = ((_IMWACControllerEventsV10_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate.Equals compares target and method, so a new delegate instance
                        // for the same method on the same object still matches.
                        if (((helper.m_BgToggleSettingsChangedCallbackDelegate != null) && (helper.m_BgToggleSettingsChangedCallbackDelegate.Equals(h) != false)))
                        {
                            // The loop breaks right after RemoveAt, so it never reads an index
                            // that the removal shifted.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // Example: with two handlers, numHelpers goes from 2 to 1 and the
                            // connection point stays; removing the last one brings it to 0 and
                            // releases it.
                            if ((numHelpers == 0))
                            {
                                // Releases this wrapper's reference to the connection point;
                                // setting both fields to null marks the provider as unsubscribed.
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
        /// Holds the container only through a WeakReference, so the provider does not keep the COM
        /// object alive. The cast throws InvalidCastException if the object is not an
        /// IConnectionPointContainer.
        /// </summary>
        public _IMWACControllerEventsV10_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)));
        }

        /// <summary>
        /// Leaves cleanup of the registered sinks to ReleaseSinks and only then suppresses
        /// finalization.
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
