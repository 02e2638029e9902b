/*
 * Connects managed handlers to one COM event that carries an int code and a string report, with
 * one sink helper for each handler. Init runs lazily on the first add to get the connection point
 * and a new helper list. Add advises a new helper and keeps its cookie and delegate. Remove
 * unadvises the first helper with an equal delegate. When none remain, the connection point is
 * released and both fields become null, so the next add starts again from Init. Every add and
 * remove holds a lock on the instance.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IMWACControllerEventsV13_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up the event's connection point by the fixed GUID on the weakly held container.
        /// This works only while the container is alive; otherwise Target is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tmpEventGuid = new Guid(new byte[] {
                    51,
                    153,
                    106,
                    45,
                    65,
                    251,
                    196,
                    69,
                    156,
                    28,
                    118,
                    45,
                    53,
                    98,
                    187,
                    227});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpEventGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_MWACAIDRReport(_IMWACControllerEventsV13_MWACAIDRReportEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null connection point marks the no-subscriber state, whether it is the first
                // add or an add after the last removal.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV13_SinkHelper helper = new _IMWACControllerEventsV13_SinkHelper();
                int tempInt = 0;
                // Advise registers the helper as a sink and returns the cookie that Unadvise will
                // need later.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                // The delegate is set only after Advise, so an event in that window sees null and
                // is skipped by the helper.
                helper.m_MWACAIDRReportDelegate = h;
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
        /// Detaches at most one helper, matched by delegate equality. Handlers added more than once
        /// need one remove per add, and an unmatched handler does nothing.
        /// </summary>
        public void remove_MWACAIDRReport(_IMWACControllerEventsV13_MWACAIDRReportEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Skips the search when there is no list, which is the case before any add and
                // after the last removal.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV13_SinkHelper helper = ((_IMWACControllerEventsV13_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Equality compares the method and target, so an equivalent delegate built
                        // later still finds its helper.
                        if (((helper.m_MWACAIDRReportDelegate != null) && (helper.m_MWACAIDRReportDelegate.Equals(h) != false)))
                        {
                            // Removes the helper before unadvising it, then breaks, so no shifted
                            // index is read.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // Example: starting with 1 helper, the count drops to 0 and the
                            // connection point is released; starting with 4, it drops to 3 and
                            // stays.
                            if ((numHelpers == 0))
                            {
                                // Releases the wrapper's reference to the connection point and
                                // resets the state so a later add calls Init.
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
        /// Takes the container only weakly, so the provider does not keep it alive. The cast
        /// rejects objects that lack IConnectionPointContainer with InvalidCastException.
        /// </summary>
        public _IMWACControllerEventsV13_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)));
        }

        /// <summary>
        /// Sink cleanup is done by ReleaseSinks, and finalization is suppressed afterwards.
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
