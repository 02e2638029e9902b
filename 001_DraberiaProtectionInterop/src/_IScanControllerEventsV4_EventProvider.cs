namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;


    internal sealed partial class _IScanControllerEventsV4_EventProvider : IDisposable
    {
        
        // Helper function to init an array of connections.
        private void Init()
        {
            // Interface id of the V4 event source interface. FindConnectionPoint fails if the
            // container has no connection point for this id.
            IConnectionPoint pConnectionPoint = null;
            Guid IConnectionPoint_GUID = new Guid(0xada09b8d, 0xa536, 0x4429, 0x83, 0x31, 0x49, 0x80, 0x84, 0x42, 0xd2, 0x4b);
        
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IConnectionPoint_GUID, out pConnectionPoint);
        
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            // The list is created together with the connection point. A null list elsewhere
            // therefore means no connection point is held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_PupDetectionCountChanged(_IScanControllerEventsV4_PupDetectionCountChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                // Locks on the provider itself, so adds and removes for every event of this
                // provider run one at a time. lockTaken lets the finally block exit only a lock
                // that was actually acquired.
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                // Acquired lazily on the first add. It is acquired again after the last remove has
                // released it.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper();
                int ECookie = 0;
                // Each handler gets its own sink and cookie. Adding the same delegate twice
                // advises two sinks and takes two removes.
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned only after Advise, so the sink is briefly advised before it has a
                // handler.
                EventSink.m_PupDetectionCountChangedDelegate = value;
                // Kept so remove can find this sink's cookie for Unadvise.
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
        
        public void remove_PupDetectionCountChanged(_IScanControllerEventsV4_PupDetectionCountChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null when nothing was added yet or every sink has been removed. A remove then
                // does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Determine how many sinks we have.
                    int count = m_aEventSinkHelpers.Count;
        
                    // Loop on the sinks seeing if the delegate matches.
                    for (int i = 0; i < count; i++)
                    { 
                        // Sinks for both events share this list. A sink whose field for this event
                        // is null belongs to the other event and is skipped.
                        Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches by delegate equality and removes only the first match per call.
                        // A handler that was never added leaves everything unchanged.
                        if ((helper.m_PupDetectionCountChangedDelegate != null) && (( helper.m_PupDetectionCountChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count was read before RemoveAt, so 1 means the list, shared by
                                // all events, is now empty. Releasing the connection point makes
                                // the next add call Init again.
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
        
        public void add_PumDetectionCountChanged(_IScanControllerEventsV4_PumDetectionCountChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper();
                int ECookie = 0;
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                EventSink.m_PumDetectionCountChangedDelegate = value;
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
        
        /// <summary>
        /// Same matching and release rules as remove_PupDetectionCountChanged, applied to the
        /// PumDetectionCountChanged field.
        /// </summary>
        public void remove_PumDetectionCountChanged(_IScanControllerEventsV4_PumDetectionCountChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    // Determine how many sinks we have.
                    int count = m_aEventSinkHelpers.Count;
        
                    // Loop on the sinks seeing if the delegate matches.
                    for (int i = 0; i < count; i++)
                    {
                        Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV4_SinkHelper)m_aEventSinkHelpers[i];
                        if ((helper.m_PumDetectionCountChangedDelegate != null) && (( helper.m_PumDetectionCountChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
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
        public _IScanControllerEventsV4_EventProvider (Object connectionPointContainer)
        {
            // Create a weak reference to the connection point container to avoid circular references
            // since the sinks have strong references.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Runs the Finalize cleanup now. SuppressFinalize then stops the garbage collector
            // from running it a second time.
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
