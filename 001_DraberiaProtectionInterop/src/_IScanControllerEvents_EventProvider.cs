/*
 * Turns the five COM events of the base scan controller event interface into add and remove
 * methods for .NET handlers: ScanConfigOptionChanged, NewActiveScanner, ScanExclusionNotification,
 * ScheduledScanNotification and ScanCountChanged. All five share one connection point and one sink
 * list. Every add runs Init if needed, creates a sink holding just that event's delegate, and
 * advises it. Every remove scans the list for the first sink whose delegate for that event equals
 * the handler and unadvises it. When the removed sink was the only one left, the connection point
 * is released and both fields are nulled, so the next add starts again with Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    internal sealed partial class _IScanControllerEvents_EventProvider : System.IDisposable
    {

        /// <summary>
        /// Looks up the connection point for the interface id in the byte array on the weakly held
        /// source object, then starts an empty sink list. Init takes no lock itself and is called
        /// only from add methods that already hold it.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid temp = new System.Guid( new byte[]{ ((byte 
)(111)),((byte )(158)),((byte )(230)),((byte )(120))
,((byte )(18)),((byte )(236)),((byte )(132)),((byte )(75))
,((byte )(132)),((byte )(49)),((byte )(29)),((byte )(104))
,((byte )(87)),((byte )(44)),((byte )(122)),((byte )(97))
} );
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref temp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Only a weak reference is kept, so the provider never extends the source object's
        /// lifetime. The cast throws if sender is not a connection point container.
        /// </summary>
        public _IScanControllerEvents_EventProvider(object sender)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sender)));
        }
        
                /// <summary>
                /// Gives the handler a sink and connection of its own. Calling this n times with
                /// the same handler produces n sinks, n cookies and n deliveries of each event.
                /// </summary>
                public void add_ScanConfigOptionChanged(_IScanControllerEvents_ScanConfigOptionChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    // The check and Init run inside the lock, so two threads subscribing at once
                    // cannot both create a connection point.
                    this.Init();
                }
                _IScanControllerEvents_SinkHelper pUnkSink = new _IScanControllerEvents_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                // The cookie Advise returns is what Unadvise later needs. Storing it on the sink
                // keeps cookie and delegate together for the remove path.
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScanConfigOptionChangedDelegate = value;
                // The sink joins the list only after Advise succeeds, so the list never holds a
                // sink that was not advised.
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one subscription per call: the first sink, in add order, whose
        /// option-changed delegate equals value.
        /// </summary>
        public void remove_ScanConfigOptionChanged(_IScanControllerEvents_ScanConfigOptionChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEvents_SinkHelper pSink = ((_IScanControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // Sinks for the other four events leave this delegate null and fail this
                        // test, so only subscriptions to this event can match.
                        if ((pSink.m_ScanConfigOptionChangedDelegate != null && pSink.m_ScanConfigOptionChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            // Example: the list holds a ScanCountChanged sink and a
                            // ScanConfigOptionChanged sink. Removing the option-changed one sees
                            // count 2 and stops here, keeping the connection point for the count
                            // sink.
                            if ((count > 1))
                            {
                                break;
                            }
                            // Only the removal of the last sink reaches this point. Releasing the
                            // runtime callable wrapper and nulling both fields makes the next add
                            // call Init for a new connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        idx = (idx + 1);
                    }
                }
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as the other add methods, setting only
        /// m_NewActiveScannerDelegate. The new sink's other four forwarding methods therefore stay
        /// no-ops.
        /// </summary>
        public void add_NewActiveScanner(_IScanControllerEvents_NewActiveScannerEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    // Init runs on the first subscription to any of the five events, not once per
                    // event, because all five share m_ConnectionPoint.
                    this.Init();
                }
                _IScanControllerEvents_SinkHelper pUnkSink = new _IScanControllerEvents_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_NewActiveScannerDelegate = value;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If no add has run yet, or every sink has already been removed, the list is null. The
        /// method then returns without touching the connection point.
        /// </summary>
        public void remove_NewActiveScanner(_IScanControllerEvents_NewActiveScannerEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEvents_SinkHelper pSink = ((_IScanControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        if ((pSink.m_NewActiveScannerDelegate != null && pSink.m_NewActiveScannerDelegate.Equals(value)))
                        {
                            // RemoveAt runs before Unadvise. If Unadvise throws, the exception
                            // leaves the method after the sink is already out of the list.
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        // idx advances only on a miss. A match always ends the loop through break,
                        // so entries shifted by RemoveAt are never revisited.
                        idx = (idx + 1);
                    }
                }
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers an exclusion-notification handler on a new sink. Holding the lock keeps a
        /// concurrent remove from releasing the connection point between Init and Advise.
        /// </summary>
        public void add_ScanExclusionNotification(_IScanControllerEvents_ScanExclusionNotificationEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEvents_SinkHelper pUnkSink = new _IScanControllerEvents_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                // If Advise throws, the finally block still releases the lock and no sink is
                // recorded. A connection point just created by Init stays in place with an empty
                // list.
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScanExclusionNotificationDelegate = value;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching uses Delegate.Equals, so a handler built from the same method on the same
        /// target matches even when it is a different delegate instance.
        /// </summary>
        public void remove_ScanExclusionNotification(_IScanControllerEvents_ScanExclusionNotificationEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEvents_SinkHelper pSink = ((_IScanControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // A sink whose m_ScanExclusionNotificationDelegate is null was added for
                        // another event and is passed over here.
                        if ((pSink.m_ScanExclusionNotificationDelegate != null && pSink.m_ScanExclusionNotificationDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Example: the list held only this sink, so count was 1. After
                            // release, m_aEventSinkHelpers is null and later removes return at
                            // once.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        idx = (idx + 1);
                    }
                }
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the base scheduled-scan callback, which is separate from the V2 provider's
        /// ScheduledScanNotificationEx subscriptions.
        /// </summary>
        public void add_ScheduledScanNotification(_IScanControllerEvents_ScheduledScanNotificationEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEvents_SinkHelper pUnkSink = new _IScanControllerEvents_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                // Each Advise yields its own cookie, so two subscriptions of one handler can be
                // unadvised separately by two remove calls.
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScheduledScanNotificationDelegate = value;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// count is read once before the loop. After a RemoveAt the loop never continues, so the
        /// stale bound is never used against the shorter list.
        /// </summary>
        public void remove_ScheduledScanNotification(_IScanControllerEvents_ScheduledScanNotificationEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEvents_SinkHelper pSink = ((_IScanControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // The null test comes first, so Equals is never called on a missing
                        // delegate.
                        if ((pSink.m_ScheduledScanNotificationDelegate != null && pSink.m_ScheduledScanNotificationDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Only the final sink of any event type frees the connection point;
                            // sinks for the other events keep it alive.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        idx = (idx + 1);
                    }
                }
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like the other add methods, but it fills m_ScanCountChangedDelegate. Subscribing after
        /// any other event reuses the existing connection point.
        /// </summary>
        public void add_ScanCountChanged(_IScanControllerEvents_ScanCountChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEvents_SinkHelper pUnkSink = new _IScanControllerEvents_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScanCountChangedDelegate = value;
                // Sinks stay in add order, which decides which duplicate a later remove takes out
                // first.
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one ScanCountChanged subscription. Example: with three sinks where only the one
        /// at index 2 matches, idx goes 0, 1, 2, then that sink is removed and count 3 stops the
        /// loop.
        /// </summary>
        public void remove_ScanCountChanged(_IScanControllerEvents_ScanCountChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEvents_SinkHelper pSink = ((_IScanControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // value may be null; Equals then returns false for every stored delegate,
                        // and nothing is removed.
                        if ((pSink.m_ScanCountChangedDelegate != null && pSink.m_ScanCountChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // After this release m_ConnectionPoint is null, so the next add of any
                            // of the five events runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        idx = (idx + 1);
                    }
                }
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Takes no lock; it delegates to ReleaseSinks, then asks the runtime to skip this object's
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
