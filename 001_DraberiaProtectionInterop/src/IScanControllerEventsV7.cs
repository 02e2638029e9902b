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
    public sealed partial class _IScanControllerEventsV7_SinkHelper : _IScanControllerEventsV7
    {

        /// <summary>
        /// Every advised sink receives all three events. Only sinks added for this event have the
        /// field set; the rest ignore the call.
        /// </summary>
        public void EnableAMEOptionChanged(bool enable)
        { 
            if (m_EnableAMEOptionChangedDelegate != null)
            {
                m_EnableAMEOptionChangedDelegate(enable);
            }
        }
        
        /// <summary>
        /// Sinks added for the other two events have this field null and ignore the call.
        /// </summary>
        public void EnableDDSIGOptionChanged(bool enable)
        { 
            if (m_EnableDDSIGOptionChangedDelegate != null)
            {
                m_EnableDDSIGOptionChangedDelegate(enable);
            }
        }
        
        /// <summary>
        /// Sinks added for the other two events have this field null and ignore the call.
        /// </summary>
        public void DisableIGOptionChanged(bool enable)
        { 
            if (m_DisableIGOptionChangedDelegate != null)
            {
                m_DisableIGOptionChangedDelegate(enable);
            }
        }
        
        internal _IScanControllerEventsV7_SinkHelper()
        {
            // Each sink carries at most one of the three handlers. The other two stay null.
            m_dwCookie = 0;
            m_EnableAMEOptionChangedDelegate = null;
            m_EnableDDSIGOptionChangedDelegate = null;
            m_DisableIGOptionChangedDelegate = null;
        }
    }

    internal sealed partial class _IScanControllerEventsV7_EventProvider : IDisposable
    {
        
        // Helper function to init an array of connections.
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            // Interface id of the V7 event source interface. FindConnectionPoint fails if the
            // container has no connection point for this id.
            Guid IConnectionPoint_GUID = new Guid(0x108e7f3d, 0xfb06, 0x4024, 0x94, 0xfb, 0x3b, 0x8e, 0x68, 0x75, 0x87, 0xe4);
        
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IConnectionPoint_GUID, out pConnectionPoint);
        
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            // Created with the connection point, so a null list means no connection point is held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_EnableAMEOptionChanged(_IScanControllerEventsV7_EnableAMEOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                // Locks on the provider, so adds and removes for all three events run one at a
                // time. lockTaken guards the Exit in finally.
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                // Acquired on the first add for any event, and again after the last remove
                // released it.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper();
                int ECookie = 0;
                // One sink and cookie per added handler. A delegate added twice needs two removes.
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise. A call in between reaches a sink with no handler and is
                // ignored.
                EventSink.m_EnableAMEOptionChangedDelegate = value;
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
        
        public void remove_EnableAMEOptionChanged(_IScanControllerEventsV7_EnableAMEOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before the first add or after the last remove for any event. Removing then
                // does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Determine how many sinks we have.
                    int count = m_aEventSinkHelpers.Count;
        
                    // Loop on the sinks seeing if the delegate matches.
                    for (int i = 0; i < count; i++)
                    { 
                        // Sinks of all three events share this list. Those with a null field for
                        // this event belong to another event and are skipped.
                        Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes only the first sink whose handler equals value.
                        if ((helper.m_EnableAMEOptionChangedDelegate != null) && (( helper.m_EnableAMEOptionChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count covers sinks of all three events, so the connection point
                                // is released only when none remain.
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
        
        public void add_EnableDDSIGOptionChanged(_IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper();
                int ECookie = 0;
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise, so the sink ignores calls until this is set.
                EventSink.m_EnableDDSIGOptionChangedDelegate = value;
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
        
        public void remove_EnableDDSIGOptionChanged(_IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler value)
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
                        Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper)m_aEventSinkHelpers[i];
                        // Only sinks added for EnableDDSIGOptionChanged have this field set. Only
                        // the first equal one is removed.
                        if ((helper.m_EnableDDSIGOptionChangedDelegate != null) && (( helper.m_EnableDDSIGOptionChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count was read before RemoveAt, so 1 means the shared list is
                                // now empty.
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
        
        public void add_DisableIGOptionChanged(_IScanControllerEventsV7_DisableIGOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper();
                int ECookie = 0;
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise, so the sink ignores calls until this is set.
                EventSink.m_DisableIGOptionChangedDelegate = value;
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
        
        public void remove_DisableIGOptionChanged(_IScanControllerEventsV7_DisableIGOptionChangedEventHandler value)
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
                        Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV7_SinkHelper)m_aEventSinkHelpers[i];
                        // Only sinks added for DisableIGOptionChanged have this field set. Only
                        // the first equal one is removed.
                        if ((helper.m_DisableIGOptionChangedDelegate != null) && (( helper.m_DisableIGOptionChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count was read before RemoveAt, so 1 means the shared list is
                                // now empty.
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
        public _IScanControllerEventsV7_EventProvider (Object connectionPointContainer)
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
