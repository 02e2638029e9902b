/*
 * Lets managed code subscribe to the MountBlockedNotification event of a COM object that exposes
 * connection points. The constructor keeps a weak reference to the container; the first add runs
 * Init to fetch the connection point and create the helper list. Each add advises its own
 * _ISPControllerEventsV3_SinkHelper and records it with its cookie, and remove unadvises the first
 * helper with an equal delegate, releasing the connection point when the list empties. Add and
 * remove lock on the provider instance.
 */
namespace Draberia.Protection.Interop
{
    internal sealed partial class _ISPControllerEventsV3_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Called under the lock only when no connection point is held; sets both shared fields.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Guid(byte[]) requires exactly these 16 bytes.
            byte[] tempByteArray = new byte[] { (byte)109, (byte)100, (byte)18, (byte)68, (byte)245, (byte)22, (byte)60, (byte)79, (byte)131, (byte)72, (byte)7, (byte)68, (byte)205, (byte)235, (byte)204, (byte)191 };
            System.Guid tempGuid = new System.Guid(tempByteArray);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_MountBlockedNotification(_ISPControllerEventsV3_MountBlockedNotificationEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEventsV3_SinkHelper tempSinkHelper = new _ISPControllerEventsV3_SinkHelper();
                int tempCookie = 0;
                // The returned cookie is what Unadvise needs, so it is stored on the helper before
                // the helper joins the list.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_MountBlockedNotificationDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_MountBlockedNotification(_ISPControllerEventsV3_MountBlockedNotificationEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before any add and after the last removal, so nothing happens then.
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _ISPControllerEventsV3_SinkHelper tempSinkHelper = (_ISPControllerEventsV3_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_MountBlockedNotificationDelegate != null)
                        {
                            // Delegate.Equals compares target and method; break removes only the
                            // first match, so duplicate subscriptions need one removal each.
                            if (((System.Delegate)tempSinkHelper.m_MountBlockedNotificationDelegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount is the count before RemoveAt, so 1 means the list is
                                // now empty; the connection point is released and both fields are
                                // nulled so the next add calls Init again.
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
        public _ISPControllerEventsV3_EventProvider(object ContainerObject)
        {
            // Not tracking resurrection, this reference does not keep the container alive.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject, false);
        }
        public void Dispose()
        {
            ReleaseSinks();
            // Stops the runtime finalizing this instance after ReleaseSinks.
            System.GC.SuppressFinalize(this);
        }
    }
}
