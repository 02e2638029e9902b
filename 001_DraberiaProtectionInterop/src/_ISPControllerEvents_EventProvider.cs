/*
 * Lets managed code subscribe to two events, StateChangedCallback and ConfigChangedCallback, of a
 * COM object that exposes connection points. One connection point and one helper list serve both
 * events: the first add of either runs Init, and each add advises a new
 * _ISPControllerEvents_SinkHelper carrying only that event's delegate. Each remove looks through
 * the shared list for a helper with an equal delegate for its own event, unadvises it by cookie,
 * and releases the connection point when no helper of either event is left. All add and remove
 * calls lock on the provider instance.
 */
namespace Draberia.Protection.Interop
{
    internal sealed partial class _ISPControllerEvents_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Runs under the caller's lock whenever m_ConnectionPoint is null; reads the container
        /// through the weak reference, fetches the connection point for the id below, and starts an
        /// empty list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Guid(byte[]) needs exactly 16 bytes.
            byte[] tempByteArray = new byte[] { (byte)132, (byte)193, (byte)59, (byte)71, (byte)12, (byte)118, (byte)85, (byte)66, (byte)161, (byte)24, (byte)232, (byte)6, (byte)76, (byte)78, (byte)197, (byte)149 };
            System.Guid tempGuid = new System.Guid(tempByteArray);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_StateChangedCallback(_ISPControllerEvents_StateChangedCallbackEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken turns true only once the monitor is held, so finally exits only a
                // monitor this call entered.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEvents_SinkHelper tempSinkHelper = new _ISPControllerEvents_SinkHelper();
                int tempCookie = 0;
                // The cookie from Advise is kept on the helper so remove can pass it to Unadvise.
                // The delegate is assigned after Advise, so an event arriving before that meets a
                // null delegate and is ignored.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the state delegate is set; this helper ignores ConfigChangedCallback calls.
                tempSinkHelper.m_StateChangedCallbackDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StateChangedCallback(_ISPControllerEvents_StateChangedCallbackEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before any add and after the last removal, leaving nothing to unsubscribe.
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _ISPControllerEvents_SinkHelper tempSinkHelper = (_ISPControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers made by add_ConfigChangedCallback leave this null and are
                        // skipped, so only StateChangedCallback subscriptions are removed.
                        if (tempSinkHelper.m_StateChangedCallbackDelegate != null)
                        {
                            if (((System.Delegate)tempSinkHelper.m_StateChangedCallbackDelegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount counts helpers of both events before RemoveAt, so
                                // release happens only when this was the last helper of either
                                // kind. With one state and one config handler the count is 2 and
                                // the connection stays; the second removal sees 1 and releases it.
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
        public void add_ConfigChangedCallback(_ISPControllerEvents_ConfigChangedCallbackEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEvents_SinkHelper tempSinkHelper = new _ISPControllerEvents_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the config delegate is set; StateChangedCallback calls to this helper do
                // nothing.
                tempSinkHelper.m_ConfigChangedCallbackDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_ConfigChangedCallback(_ISPControllerEvents_ConfigChangedCallbackEventHandler _delegate)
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
                        _ISPControllerEvents_SinkHelper tempSinkHelper = (_ISPControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_ConfigChangedCallbackDelegate != null)
                        {
                            // Delegate.Equals compares target and method; break stops after the
                            // first match, so a handler added twice needs two removals.
                            if (((System.Delegate)tempSinkHelper.m_ConfigChangedCallbackDelegate).Equals(_delegate))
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
        public _ISPControllerEvents_EventProvider(object ContainerObject)
        {
            // Held without resurrection tracking, so the provider does not keep the container
            // alive.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject, false);
        }
        public void Dispose()
        {
            ReleaseSinks();
            // Prevents finalization of this instance after ReleaseSinks.
            System.GC.SuppressFinalize(this);
        }
    }
}
