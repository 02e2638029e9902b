namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices.ComTypes; 
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    // This class implements the event interface and is instantiated in the
    // advise call to the connection point. It finds the delegate to
    // call when a method on the default source interface is invoked.
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEventsV8_SinkHelper : _IScanControllerEventsV8
    {

        /// <summary>
        /// Forwards all nine arguments unchanged and in the same order. The handler's parameter
        /// order must stay in step with the source interface.
        /// </summary>
        public void ScheduledScanNotificationV4(_ScheduledScanEventType type, int on, string hint, _ScanType st, DateTime at, _ScheduleFrequency freq, int custom, bool scheduled, bool EnableNotifications)
        { 
            // Null until add assigns it after Advise. A call arriving before that is ignored.
            if (m_ScheduledScanNotificationV4Delegate != null)
            {
                m_ScheduledScanNotificationV4Delegate(type, on, hint, st, at, freq, custom, scheduled, EnableNotifications);
            }
        }
        
        internal _IScanControllerEventsV8_SinkHelper()
        {
            // The cookie stays 0 until Advise returns the real one.
            m_dwCookie = 0;
            m_ScheduledScanNotificationV4Delegate = null;
        }
    }

    internal sealed partial class _IScanControllerEventsV8_EventProvider : IDisposable
    {
        
        // Helper function to init an array of connections.
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            // Interface id of the V8 event source interface. FindConnectionPoint fails if the
            // container has no connection point for this id.
            Guid IConnectionPoint_GUID = new Guid(0x3968399c, 0xd098, 0x40af, 0x97, 0x0, 0x73, 0x4b, 0x46, 0xff, 0x3, 0xc9);
        
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IConnectionPoint_GUID, out pConnectionPoint);
        
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            // Created with the connection point, so a null list means no connection point is held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_ScheduledScanNotificationV4(_IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler value)
        {
            bool lockTaken = false;
            try
            {
                // Serializes add and remove on this provider. lockTaken guards the Exit in
                // finally.
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV8_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV8_SinkHelper();
                int ECookie = 0;
                // One sink and cookie per added handler. A delegate added twice needs two removes.
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise. A call in between reaches a sink with no handler and is
                // ignored.
                EventSink.m_ScheduledScanNotificationV4Delegate = value;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        public void remove_ScheduledScanNotificationV4(_IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before the first add or after the last remove. Removing then does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Determine how many sinks we have.
                    int count = m_aEventSinkHelpers.Count;
        
                    // Loop on the sinks seeing if the delegate matches.
                    for (int i = 0; i < count; i++)
                    { 
                        Draberia.Protection.Interop._IScanControllerEventsV8_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV8_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes only the first sink whose handler equals value. Sinks with a
                        // null handler are never matched.
                        if ((helper.m_ScheduledScanNotificationV4Delegate != null) && (( helper.m_ScheduledScanNotificationV4Delegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count was read before RemoveAt, so 1 means no sinks remain. The
                                // next add reacquires the connection point through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Now that we've found the right cookie we can let the loop terminate.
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
        
        // The constructor takes the object that has implemented
        // the connection point container and creates a weak reference
        // to it to avoid circular references between the event provider
        // and the event producer.
        public _IScanControllerEventsV8_EventProvider (Object connectionPointContainer)
        {
            // Create a weak reference to the connection point container to avoid circular references
            // since the sinks have strong references.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Runs the Finalize cleanup now and keeps the garbage collector from repeating it.
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
