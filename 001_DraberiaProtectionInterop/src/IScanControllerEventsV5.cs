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
    public sealed partial class _IScanControllerEventsV5_SinkHelper : _IScanControllerEventsV5
    {

        /// <summary>
        /// Every call on the source interface reaches every sink advised for it. The null check
        /// turns a call into a no-op when the sink has no handler yet, since add assigns it after
        /// Advise.
        /// </summary>
        public void CheckForUpdatesOptionChanged(bool enable)
        { 
            if (m_CheckForUpdatesOptionChangedDelegate != null)
            {
                m_CheckForUpdatesOptionChangedDelegate(enable);
            }
        }
        
        internal _IScanControllerEventsV5_SinkHelper()
        {
            // The cookie stays 0 until Advise returns the real one.
            m_dwCookie = 0;
            m_CheckForUpdatesOptionChangedDelegate = null;
        }
    }

    internal sealed partial class _IScanControllerEventsV5_EventProvider : IDisposable
    {
        
        // Helper function to init an array of connections.
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            // Interface id of the V5 event source interface. FindConnectionPoint fails if the
            // container has no connection point for this id.
            Guid IConnectionPoint_GUID = new Guid(0x3e3d4ac2, 0xa9ae, 0x478a, 0x91, 0xee, 0x79, 0xc3, 0x5d, 0x3c, 0xa8, 0xc7);
        
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IConnectionPoint_GUID, out pConnectionPoint);
        
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            // Created with the connection point, so a null list means no connection point is held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_CheckForUpdatesOptionChanged(_IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler value)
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
                Draberia.Protection.Interop._IScanControllerEventsV5_SinkHelper EventSink = new Draberia.Protection.Interop._IScanControllerEventsV5_SinkHelper();
                int ECookie = 0;
                // One sink and cookie per added handler, so a delegate added twice needs two
                // removes.
                m_ConnectionPoint.Advise(EventSink, out ECookie);
                EventSink.m_dwCookie = ECookie;
                // Assigned after Advise. Until then the sink's null check ignores incoming calls.
                EventSink.m_CheckForUpdatesOptionChangedDelegate = value;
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
        
        public void remove_CheckForUpdatesOptionChanged(_IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler value)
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
                        Draberia.Protection.Interop._IScanControllerEventsV5_SinkHelper helper = (Draberia.Protection.Interop._IScanControllerEventsV5_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes only the first sink whose handler equals value. Sinks with a
                        // null handler are never matched.
                        if ((helper.m_CheckForUpdatesOptionChangedDelegate != null) && (( helper.m_CheckForUpdatesOptionChangedDelegate.Equals(value)) == true))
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
        public _IScanControllerEventsV5_EventProvider (Object connectionPointContainer)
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
