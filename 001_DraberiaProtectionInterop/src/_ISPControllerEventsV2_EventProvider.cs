/*
 * Lets managed code subscribe to two events, StateChangedCallback2 and StatusChangedCallback, of a
 * COM object that exposes connection points. Both events share one connection point and one helper
 * list: the first add of either event runs Init, and each add advises a new
 * _ISPControllerEventsV2_SinkHelper with only that event's delegate set. Each remove scans the
 * shared list for a helper holding an equal delegate for its own event, unadvises it by cookie,
 * and releases the connection point once no helper of either event remains. All add and remove
 * calls lock on the provider instance.
 */
namespace Draberia.Protection.Interop
{
    internal sealed partial class _ISPControllerEventsV2_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Runs under the caller's lock whenever m_ConnectionPoint is null; it asks the container,
        /// read through the weak reference's Target, for the connection point with the id built
        /// below, then starts an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The array must hold exactly 16 bytes for Guid(byte[]).
            byte[] tempByteArray = new byte[] { (byte)124, (byte)231, (byte)150, (byte)113, (byte)165, (byte)142, (byte)36, (byte)72, (byte)146, (byte)201, (byte)186, (byte)232, (byte)103, (byte)17, (byte)73, (byte)250 };
            System.Guid tempGuid = new System.Guid(tempByteArray);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_StateChangedCallback2(_ISPControllerEventsV2_StateChangedCallback2EventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null on first use and again after the last removal, so the lookup is repeated
                // whenever subscriptions restart from zero.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEventsV2_SinkHelper tempSinkHelper = new _ISPControllerEventsV2_SinkHelper();
                int tempCookie = 0;
                // The cookie identifies this sink at the connection point and is passed back to
                // Unadvise. The delegate is stored only after Advise returns, so an event
                // delivered in between finds a null delegate and the sink ignores it.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the StateChangedCallback2 delegate is set; this helper does nothing for
                // StatusChangedCallback.
                tempSinkHelper.m_StateChangedCallback2Delegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StateChangedCallback2(_ISPControllerEventsV2_StateChangedCallback2EventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _ISPControllerEventsV2_SinkHelper tempSinkHelper = (_ISPControllerEventsV2_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers made by add_StatusChangedCallback have this field null and are
                        // skipped, so only StateChangedCallback2 subscriptions are removed here.
                        if (tempSinkHelper.m_StateChangedCallback2Delegate != null)
                        {
                            if (((System.Delegate)tempSinkHelper.m_StateChangedCallback2Delegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount counts helpers of both events before RemoveAt, so the
                                // connection point is released only when this was the last helper
                                // of either kind. With one handler per event the count is 2 and
                                // the connection stays; the later removal sees 1 and releases it.
                                if (tempCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void add_StatusChangedCallback(_ISPControllerEventsV2_StatusChangedCallbackEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEventsV2_SinkHelper tempSinkHelper = new _ISPControllerEventsV2_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the status delegate is set, so this helper ignores StateChangedCallback2
                // calls from the source.
                tempSinkHelper.m_StatusChangedCallbackDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StatusChangedCallback(_ISPControllerEventsV2_StatusChangedCallbackEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _ISPControllerEventsV2_SinkHelper tempSinkHelper = (_ISPControllerEventsV2_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_StatusChangedCallbackDelegate != null)
                        {
                            // An equal delegate, same target and method, matches; break stops at
                            // the first match, so a handler added twice needs two removals.
                            if (((System.Delegate)tempSinkHelper.m_StatusChangedCallbackDelegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public _ISPControllerEventsV2_EventProvider(object ContainerObject)
        {
            // Held weakly without resurrection tracking, so the provider does not keep the
            // container alive.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject, false);
        }
        public void Dispose()
        {
            ReleaseSinks();
            // SuppressFinalize after ReleaseSinks keeps the runtime from finalizing this instance.
            System.GC.SuppressFinalize(this);
        }
    }
}
