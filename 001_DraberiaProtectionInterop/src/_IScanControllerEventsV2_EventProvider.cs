/*
 * Connects .NET handlers for the ScheduledScanNotificationEx event to a COM object's connection
 * point. The constructor keeps only a weak reference to the source object. The first add runs
 * Init, which finds the connection point by interface id and creates the sink list. Each add
 * advises a new sink helper and records its cookie, and each remove unadvises one matching sink.
 * Removing the last sink releases the connection point, so a later add initializes again, and all
 * add and remove work runs under a lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    internal sealed partial class _IScanControllerEventsV2_EventProvider : System.IDisposable
    {

        /// <summary>
        /// Init needs the weak reference's Target to still be alive. If the source object has been
        /// collected, Target is null, the FindConnectionPoint call throws, and m_ConnectionPoint
        /// stays null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid temp = new System.Guid( new byte[]{ ((byte 
)(1)),((byte )(177)),((byte )(151)),((byte )(16))
,((byte )(248)),((byte )(31)),((byte )(216)),((byte )(77))
,((byte )(166)),((byte )(193)),((byte )(108)),((byte )(57))
,((byte )(251)),((byte )(46)),((byte )(165)),((byte )(214))
} );
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref temp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// A weak reference keeps the provider from holding the source object alive. The cast
        /// throws InvalidCastException if sender does not implement IConnectionPointContainer.
        /// </summary>
        public _IScanControllerEventsV2_EventProvider(object sender)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(sender)));
        }
        
                public void add_ScheduledScanNotificationEx(_IScanControllerEventsV2_ScheduledScanNotificationExEventHandler value)
        {
            bool __lockTaken = default( bool );
            try
            {
                // Passing __lockTaken by ref lets the finally block call Exit only when Enter
                // actually acquired the lock.
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IScanControllerEventsV2_SinkHelper pUnkSink = new _IScanControllerEventsV2_SinkHelper();
                System.Int32 dwCookie = default( System.Int32 );
                // The sink is advised before its delegate is set, so a callback arriving in
                // between finds a null delegate and does nothing. If Advise throws, the sink is
                // never added to the list.
                this.m_ConnectionPoint.Advise(pUnkSink, out dwCookie);
                pUnkSink.m_dwCookie = dwCookie;
                pUnkSink.m_ScheduledScanNotificationExDelegate = value;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                if (__lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_ScheduledScanNotificationEx(_IScanControllerEventsV2_ScheduledScanNotificationExEventHandler value)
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
                        _IScanControllerEventsV2_SinkHelper pSink = ((_IScanControllerEventsV2_SinkHelper)(this.m_aEventSinkHelpers[idx]));
                        // Delegate equality compares target and method. Adding the same handler
                        // twice therefore creates two sinks, and each remove call takes out only
                        // the first match.
                        if ((pSink.m_ScheduledScanNotificationExDelegate != null && pSink.m_ScheduledScanNotificationExDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(idx);
                            this.m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                            // count was read before RemoveAt, so count 1 means the list has just
                            // become empty. With 2 sinks, the first removal stops here and keeps
                            // the connection point.
                            if ((count > 1))
                            {
                                break;
                            }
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
        /// Hands cleanup to ReleaseSinks, then tells the garbage collector not to run this object's
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
