/*
 * Bridges two COM events, EnableShurikenOptionChanged and ScanPriorityChanged, to .NET handlers
 * through one shared connection point. Each add creates its own sink helper holding only that
 * event's delegate, advises it, and keeps it in one list shared by both events. Each remove finds
 * the first sink whose delegate for that event equals the handler and unadvises it. When that sink
 * was the last one in the list, remove releases the connection point and clears both fields, and a
 * lock on the provider instance serializes every add and remove.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    internal sealed partial class _IScanControllerEventsV3_EventProvider : System.IDisposable
    {

        /// <summary>
        /// Called from either add method whenever m_ConnectionPoint is null, including after the
        /// last sink was removed. The connection point and list are thus rebuilt for each new first
        /// subscriber.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid temp = new System.Guid( new byte[]{ ((byte 
)(53)),((byte )(22)),((byte )(84)),((byte )(129))
,((byte )(110)),((byte )(115)),((byte )(96)),((byte )(68))
,((byte )(129)),((byte )(170)),((byte )(134)),((byte )(17))
,((byte )(143)),((byte )(49)),((byte )(60)),((byte )(213))
} );
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref temp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public _IScanControllerEventsV3_EventProvider(object sender)
        {
            // Nothing is looked up here; the source object is only held weakly until the first add
            // needs it.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sender)));
        }
        
                public void add_EnableShurikenOptionChanged(_IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                // A null connection point means either first use or a provider whose sinks were
                // all removed. In both cases Init runs again here.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEventsV3_SinkHelper pUnkSink = new _IScanControllerEventsV3_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                // Advise returns the cookie that Unadvise needs later. Keeping it on the sink ties
                // it to the delegate the remove path matches against.
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                // This sink's ScanPriorityChanged delegate stays null, so it forwards only the
                // option-changed event.
                pUnkSink.m_EnableShurikenOptionChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_EnableShurikenOptionChanged(_IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                // The list is null before the first add and after the last remove, and in those
                // cases the call does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    System.Int32 idx = 0;
                    for (
                    ; (idx < count); 
                    )
                    {
                        _IScanControllerEventsV3_SinkHelper pSink = ((_IScanControllerEventsV3_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // Sinks added through add_ScanPriorityChanged have a null option-changed
                        // delegate and are skipped by this test.
                        if ((pSink.m_EnableShurikenOptionChangedDelegate != null && pSink.m_EnableShurikenOptionChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            // count includes sinks for both events. With one option-changed sink
                            // and one priority sink, removing the first sees count 2 here, so the
                            // connection point stays for the other.
                            if ((count > 1))
                            {
                                break;
                            }
                            // Reached only when the list held exactly one sink. Afterwards both
                            // fields are null, so the next add of either event runs Init.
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
        /// Mirrors add_EnableShurikenOptionChanged, but fills m_ScanPriorityChangedDelegate.
        /// Subscribing after an option-changed handler reuses the existing connection point and
        /// list.
        /// </summary>
        public void add_ScanPriorityChanged(_IScanControllerEventsV3_ScanPriorityChangedEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEventsV3_SinkHelper pUnkSink = new _IScanControllerEventsV3_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScanPriorityChangedDelegate = value;
                // The sink joins the list only after Advise succeeds, so every listed sink holds a
                // valid cookie.
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one subscription per call: the earliest added sink whose priority
        /// delegate equals value.
        /// </summary>
        public void remove_ScanPriorityChanged(_IScanControllerEventsV3_ScanPriorityChangedEventHandler value)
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
                        _IScanControllerEventsV3_SinkHelper pSink = ((_IScanControllerEventsV3_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // If no sink matches, the loop runs through count and the method returns
                        // having removed nothing.
                        if ((pSink.m_ScanPriorityChangedDelegate != null && pSink.m_ScanPriorityChangedDelegate.Equals(value)))
                        {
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
                        // idx advances only on a miss. A match always leaves the loop through
                        // break, so the indexes shifted by RemoveAt are never read.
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
        /// Takes no lock; it delegates to ReleaseSinks and then asks the runtime to skip this
        /// object's finalizer.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
