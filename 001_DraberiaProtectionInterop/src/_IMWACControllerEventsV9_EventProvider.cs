/*
 * Subscribes managed handlers to three COM events that share one event interface, one connection
 * point and one helper list. Each of the three add methods runs Init if needed, creates a separate
 * sink helper, advises it, and sets only the delegate for its own event on that helper. The COM
 * source calls every event method on every helper, and a helper ignores the events whose delegate
 * is null. Each remove method searches only helpers with its own delegate set. Because the list is
 * shared, the last removal of any kind releases the connection point. One instance lock guards all
 * six methods.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IMWACControllerEventsV9_EventProvider : IDisposable
    {
        /// <summary>
        /// Finds the connection point for the shared event interface by the fixed GUID on the
        /// weakly held container, and starts an empty helper list that all three events share. The
        /// container must still be alive; otherwise Target is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tmpEventGuid = new Guid(new byte[] {
                    214,
                    3,
                    46,
                    242,
                    89,
                    241,
                    160,
                    64,
                    148,
                    118,
                    22,
                    243,
                    55,
                    123,
                    88,
                    201});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpEventGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Creates a helper that handles only the default browser event, even though the source
        /// will also call the two association methods on it.
        /// </summary>
        public void add_DefaultBrowserChangedCallback(_IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The connection point is null before any subscription to any of the three events,
                // and after the shared list has been emptied.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV9_SinkHelper helper = new _IMWACControllerEventsV9_SinkHelper();
                int tempInt = 0;
                // Each Advise adds a separate sink, so three handlers, one per event, mean three
                // registrations with the COM source.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                // Only this delegate is set on the helper; the other two stay null, so the helper
                // does nothing for the other events.
                helper.m_DefaultBrowserChangedCallbackDelegate = h;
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
        /// Removes the first helper whose default browser delegate equals h. Helpers made by the
        /// other two add methods have a null delegate here, so they are skipped.
        /// </summary>
        public void remove_DefaultBrowserChangedCallback(_IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The list is null when no subscription of any kind is active, and there is
                // nothing to remove.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV9_SinkHelper helper = ((_IMWACControllerEventsV9_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // The null check is what keeps this search from matching helpers
                        // registered for the association events.
                        if (((helper.m_DefaultBrowserChangedCallbackDelegate != null) && (helper.m_DefaultBrowserChangedCallbackDelegate.Equals(h) != false)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // The count covers helpers for all three events. Example: with one
                            // browser helper and one https helper, removing the browser handler
                            // leaves 1, so the connection point stays; removing the https handler
                            // then brings it to 0 and releases it.
                            if ((numHelpers == 0))
                            {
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
        /// Same pattern as the browser event, but the new helper carries only the http association
        /// delegate.
        /// </summary>
        public void add_DefaultHttpAssocChangedCallback(_IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV9_SinkHelper helper = new _IMWACControllerEventsV9_SinkHelper();
                int tempInt = 0;
                // Registers another independent sink with its own cookie on the shared connection
                // point.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                helper.m_DefaultHttpAssocChangedCallbackDelegate = h;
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
        /// Matches only helpers whose http association delegate is set and equal to h; at most one
        /// is removed for each call.
        /// </summary>
        public void remove_DefaultHttpAssocChangedCallback(_IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV9_SinkHelper helper = ((_IMWACControllerEventsV9_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Helpers added for the browser or https events have this field null and
                        // never match.
                        if (((helper.m_DefaultHttpAssocChangedCallbackDelegate != null) && (helper.m_DefaultHttpAssocChangedCallbackDelegate.Equals(h) != false)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // Reaching 0 here releases the shared connection point, even though
                            // the event being removed is only one of the three.
                            if ((numHelpers == 0))
                            {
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
        /// Adds a helper for the https association event only; its other two delegates stay null.
        /// </summary>
        public void add_DefaultHttpsAssocChangedCallback(_IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                _IMWACControllerEventsV9_SinkHelper helper = new _IMWACControllerEventsV9_SinkHelper();
                int tempInt = 0;
                // The cookie identifies this one helper's registration, separate from the helpers
                // for the other events.
                this.m_ConnectionPoint.Advise(helper, out tempInt);
                helper.m_dwCookie = tempInt;
                helper.m_DefaultHttpsAssocChangedCallbackDelegate = h;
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
        /// Removes the first helper with an equal https association delegate; handlers for the
        /// other two events are not touched.
        /// </summary>
        public void remove_DefaultHttpsAssocChangedCallback(_IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    int numHelpers = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < numHelpers); i++)
                    {
                        _IMWACControllerEventsV9_SinkHelper helper = ((_IMWACControllerEventsV9_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality compares method and target, and helpers registered for
                        // other events are skipped because this field is null on them.
                        if (((helper.m_DefaultHttpsAssocChangedCallbackDelegate != null) && (helper.m_DefaultHttpsAssocChangedCallbackDelegate.Equals(h) != false)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            numHelpers = (numHelpers - 1);
                            // Release happens only when no helper of any of the three kinds
                            // remains in the shared list.
                            if ((numHelpers == 0))
                            {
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
        /// Keeps a weak reference to the container so the provider does not keep the COM object
        /// alive; the cast throws InvalidCastException for an object without
        /// IConnectionPointContainer.
        /// </summary>
        public _IMWACControllerEventsV9_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)));
        }

        /// <summary>
        /// ReleaseSinks handles the sinks of all three events before finalization is suppressed.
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
