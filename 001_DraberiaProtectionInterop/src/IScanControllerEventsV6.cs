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
    public sealed partial class _IScanControllerEventsV6_SinkHelper : _IScanControllerEventsV6
    {

        /// <summary>
        /// Every sink advised on this interface receives both events. Only a sink whose field for
        /// this event is set forwards it; sinks added for DisableLinkingOptionChanged ignore it.
        /// </summary>
        public void EnableShurikenAggressiveModeOptionChanged(bool enable)
        { 
            if (m_EnableShurikenAggressiveModeOptionChangedDelegate != null)
            {
                m_EnableShurikenAggressiveModeOptionChangedDelegate(enable);
            }
        }
        
        /// <summary>
        /// Sinks added for EnableShurikenAggressiveModeOptionChanged have this field null and
        /// ignore the call.
        /// </summary>
        public void DisableLinkingOptionChanged(bool enable)
        { 
            if (m_DisableLinkingOptionChangedDelegate != null)
            {
                m_DisableLinkingOptionChangedDelegate(enable);
            }
        }
        
        internal _IScanControllerEventsV6_SinkHelper()
        {
            // Each sink carries at most one of the two handlers. The other stays null for the
            // sink's whole life.
            m_dwCookie = 0;
            m_EnableShurikenAggressiveModeOptionChangedDelegate = null;
            m_DisableLinkingOptionChangedDelegate = null;
        }
    }

    internal sealed partial class _IScanControllerEventsV6_EventProvider : IDisposable
    {
        
        // Helper function to init an array of connections.
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            // Interface id of the V6 event source interface. FindConnectionPoint fails if the
            // container has no connection point for this id.
            Guid IConnectionPoint_GUID = new Guid(0xecdac35e, 0x72bb, 0x4856, 0x97, 0xe1, 0x22, 0x6b, 0xa4, 0x7c, 0x62, 0xc5);
        
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IConnectionPoint_GUID, out pConnectionPoint);
        
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            // Created with the connection point, so a null list means no connection point is held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_EnableShurikenAggressiveModeOptionChanged(_IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                // Locks on the provider itself, so adds and removes for both events run one at a
                // time. lockTaken guards the Exit in finally.
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                // Acquired on the first add for either event, and again after the last remove
                // released it.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper();
                int ECookie = 0;
                // One sink and cookie per added handler. A delegate added twice needs two removes.
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise. A call in between reaches a sink with no handler and is
                // ignored.
                EventSink.m_EnableShurikenAggressiveModeOptionChangedDelegate = value;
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
        
        public void remove_EnableShurikenAggressiveModeOptionChanged(_IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before the first add or after the last remove for either event. Removing
                // then does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Determine how many sinks we have.
                    int count = m_aEventSinkHelpers.Count;
        
                    // Loop on the sinks seeing if the delegate matches.
                    for (int i = 0; i < count; i++)
                    { 
                        // The list holds sinks of both events. Sinks whose field for this event is
                        // null belong to the other event and are skipped.
                        Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes only the first sink whose handler equals value.
                        if ((helper.m_EnableShurikenAggressiveModeOptionChangedDelegate != null) && (( helper.m_EnableShurikenAggressiveModeOptionChangedDelegate.Equals(value)) == true))
                        {
                            // We found the sink that we are looking for so unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
        
                            // If this is the last sink to remove then clean up other references.
                            if (count == 1)
                            {
                                // count covers sinks of both events, so the connection point is
                                // released only when none of either kind remain.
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
        
        public void add_DisableLinkingOptionChanged(_IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler value)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken); 
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper();
                int ECookie = 0;
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise, so the sink ignores calls until this is set.
                EventSink.m_DisableLinkingOptionChangedDelegate = value;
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
        
        public void remove_DisableLinkingOptionChanged(_IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler value)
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
                        Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV6_SinkHelper)m_aEventSinkHelpers[i];
                        // Only sinks added for DisableLinkingOptionChanged have this field set.
                        // Only the first equal one is removed.
                        if ((helper.m_DisableLinkingOptionChangedDelegate != null) && (( helper.m_DisableLinkingOptionChangedDelegate.Equals(value)) == true))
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
        public _IScanControllerEventsV6_EventProvider (Object connectionPointContainer)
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
