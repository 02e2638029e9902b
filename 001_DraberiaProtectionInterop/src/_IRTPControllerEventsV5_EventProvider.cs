/*
 * Lets managed code subscribe and unsubscribe handlers for six events that a COM source raises
 * through one connection point. Each add method finds the connection point on first use, creates a
 * new sink helper holding one delegate, calls Advise with it and keeps the helper and its cookie
 * in a shared list. Each remove method finds the first helper whose delegate matches, calls
 * Unadvise with its cookie and drops that helper. All six event kinds share the same list and
 * connection point, so the connection point is released only when the last helper of any kind is
 * removed, and the next add looks it up again. Every add and remove holds a lock on the provider
 * instance.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _IRTPControllerEventsV5_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up the connection point for the event interface on the source object and starts an
        /// empty helper list. The add methods call it under the lock whenever no connection point
        /// is held. The weak reference's Target is cast and used directly, so the source object
        /// must still be alive at this point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connpoint = null;
            // Interface ID passed to FindConnectionPoint to choose which outgoing interface of the
            // source this provider listens to.
            Guid IID__IRTPControllerEventsV5 = new Guid(new byte[] { 0x97, 0x4c, 0xdf, 50, 0x35, 0xfe, 170, 0x41, 0xb1, 0x8f, 0x58, 0x3a, 0xa5, 0x37, 0x23, 0xa3 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID__IRTPControllerEventsV5, out connpoint);
            // Every later Advise and Unadvise in this class goes through this stored connection
            // point.
            this.m_ConnectionPoint = (IConnectionPoint) connpoint;
            // A fresh list replaces any earlier one; after the last remove sets the list to null,
            // this is where it is recreated.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one handler. Each call makes its own helper and its own Advise registration,
        /// so adding the same delegate twice gives two helpers with two cookies, and it must be
        /// removed twice.
        /// </summary>
        public void add_GameModeEntered(_IRTPControllerEventsV5_GameModeEnteredEventHandler oDelegate)
        {
            // lockTaken lets the finally block call Monitor.Exit only if Enter really acquired the
            // lock.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The first add, or the first add after the last remove released everything, looks
                // the connection point up again.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Only the GameModeEntered delegate is set on this helper; remove relies on that
                // field being non-null to pick out helpers for this event.
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper with the source; the returned cookie is the only handle
                // Unadvise accepts later. If Advise throws, nothing has been added to the list
                // yet.
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                // Kept on the helper so remove can hand the same cookie back to Unadvise.
                item.m_dwCookie = pdwCookie;
                item.m_GameModeEnteredDelegate = oDelegate;
                // The list is what lets remove find this helper and its cookie again.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose GameModeEntered delegate equals oDelegate under
        /// delegate equality (same target and method). A delegate that was never added, a null
        /// delegate, or a provider with no list leaves everything unchanged.
        /// </summary>
        public void remove_GameModeEntered(_IRTPControllerEventsV5_GameModeEnteredEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The list is null before the first add and after the last remove, and then there
                // is nothing to unsubscribe.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is taken before any removal. The break after RemoveAt keeps the loop
                    // from indexing past the shortened list, and count also tells whether this was
                    // the last helper.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null check skips helpers that hold no delegate for this event.
                        if ((helper.m_GameModeEnteredDelegate != null) && helper.m_GameModeEnteredDelegate.Equals(oDelegate))
                        {
                            // Removal from the list happens before Unadvise; indices after i shift
                            // down by one, which is why the loop stops at the first match.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Stops the source from calling this helper, using the cookie Advise
                            // returned.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // Example: one GameModeEntered and one GameModeExited helper give
                            // count 2 here, so the connection point stays; removing the other one
                            // later sees count 1 and releases it.
                            if (count == 1)
                            {
                                // Drops the runtime's reference to the COM connection point once
                                // nothing is subscribed.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Set to null rather than emptied, so later removes return at once
                                // and the next add runs Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one registration goes per call, even if the same delegate was
                            // added several times.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same flow as add_GameModeEntered, but the delegate goes into the helper's GameModeExited
        /// field, sharing the same list and connection point.
        /// </summary>
        public void add_GameModeExited(_IRTPControllerEventsV5_GameModeExitedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                // Only this field is set, so removes for other events pass over this helper.
                item.m_GameModeExitedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on the GameModeExited field; releasing the connection point still depends
        /// on the count across all event kinds.
        /// </summary>
        public void remove_GameModeExited(_IRTPControllerEventsV5_GameModeExitedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GameModeExitedDelegate != null) && helper.m_GameModeExitedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add flow, with the delegate stored in the AutoGameModeSwitchingChanged field.
        /// </summary>
        public void add_AutoGameModeSwitchingChanged(_IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_AutoGameModeSwitchingChangedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same remove flow, matching on the AutoGameModeSwitchingChanged field.
        /// </summary>
        public void remove_AutoGameModeSwitchingChanged(_IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_AutoGameModeSwitchingChangedDelegate != null) && helper.m_AutoGameModeSwitchingChangedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add flow, with the delegate stored in the GameModeAppAdded field.
        /// </summary>
        public void add_GameModeAppAdded(_IRTPControllerEventsV5_GameModeAppAddedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_GameModeAppAddedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same remove flow, matching on the GameModeAppAdded field.
        /// </summary>
        public void remove_GameModeAppAdded(_IRTPControllerEventsV5_GameModeAppAddedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GameModeAppAddedDelegate != null) && helper.m_GameModeAppAddedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add flow, with the delegate stored in the GameModeAppRemoved field.
        /// </summary>
        public void add_GameModeAppRemoved(_IRTPControllerEventsV5_GameModeAppRemovedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_GameModeAppRemovedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same remove flow, matching on the GameModeAppRemoved field.
        /// </summary>
        public void remove_GameModeAppRemoved(_IRTPControllerEventsV5_GameModeAppRemovedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GameModeAppRemovedDelegate != null) && helper.m_GameModeAppRemovedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add flow, with the delegate stored in the GameModeAppsCleared field.
        /// </summary>
        public void add_GameModeAppsCleared(_IRTPControllerEventsV5_GameModeAppsClearedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_GameModeAppsClearedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same remove flow, matching on the GameModeAppsCleared field.
        /// </summary>
        public void remove_GameModeAppsCleared(_IRTPControllerEventsV5_GameModeAppsClearedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GameModeAppsClearedDelegate != null) && helper.m_GameModeAppsClearedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add flow, with the delegate stored in the GameModeAppUpdated field.
        /// </summary>
        public void add_GameModeAppUpdated(_IRTPControllerEventsV5_GameModeAppUpdatedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV5_SinkHelper item = new _IRTPControllerEventsV5_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_GameModeAppUpdatedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same remove flow, matching on the GameModeAppUpdated field.
        /// </summary>
        public void remove_GameModeAppUpdated(_IRTPControllerEventsV5_GameModeAppUpdatedEventHandler oDelegate)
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
                        _IRTPControllerEventsV5_SinkHelper helper = (_IRTPControllerEventsV5_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_GameModeAppUpdatedDelegate != null) && helper.m_GameModeAppUpdatedDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Holds the source only through a weak reference, so the provider does not keep it alive.
        /// objSource must implement IConnectionPointContainer, or the cast throws.
        /// </summary>
        public _IRTPControllerEventsV5_EventProvider(object objSource)
        {
            // With trackResurrection set to false this is a short weak reference, whose Target
            // becomes null once the source is collected.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) objSource, false);
        }

        /// <summary>
        /// Releases the sinks through ReleaseSinks and then tells the runtime not to finalize this
        /// object.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            // Called after ReleaseSinks, so if ReleaseSinks throws, the object is still eligible
            // for finalization.
            GC.SuppressFinalize(this);
        }
    }
}
