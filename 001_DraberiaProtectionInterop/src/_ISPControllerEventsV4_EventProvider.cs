/*
 * Lets managed code subscribe to the DeviceControlNotification event of a COM object that exposes
 * connection points. Only a weak reference to the container is kept until the first add calls
 * Init, which looks up the connection point and creates the helper list. Each add advises a fresh
 * _ISPControllerEventsV4_SinkHelper and keeps it with its cookie; remove unadvises the first
 * helper whose delegate is equal and releases the connection point when none remain. All add and
 * remove calls lock on the provider instance.
 */
namespace Draberia.Protection.Interop
{
    internal sealed partial class _ISPControllerEventsV4_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Runs under the lock whenever m_ConnectionPoint is null, setting the connection point and
        /// a new empty list together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These 16 bytes are the id passed to FindConnectionPoint; Guid(byte[]) needs exactly
            // 16.
            byte[] tempByteArray = new byte[] { (byte)173, (byte)30, (byte)97, (byte)45, (byte)238, (byte)63, (byte)67, (byte)67, (byte)152, (byte)183, (byte)219, (byte)53, (byte)86, (byte)85, (byte)119, (byte)206 };
            System.Guid tempGuid = new System.Guid(tempByteArray);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_DeviceControlNotification(_ISPControllerEventsV4_DeviceControlNotificationEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISPControllerEventsV4_SinkHelper tempSinkHelper = new _ISPControllerEventsV4_SinkHelper();
                int tempCookie = 0;
                // Advise yields the cookie later handed to Unadvise; the helper stores it so
                // remove can end this subscription.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_DeviceControlNotificationDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_DeviceControlNotification(_ISPControllerEventsV4_DeviceControlNotificationEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Before the first add and after the last removal the list is null, so remove does
                // nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _ISPControllerEventsV4_SinkHelper tempSinkHelper = (_ISPControllerEventsV4_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_DeviceControlNotificationDelegate != null)
                        {
                            // Equal delegates share target and method; break means one call
                            // removes one helper even if the handler was added twice.
                            if (((System.Delegate)tempSinkHelper.m_DeviceControlNotificationDelegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount was read before RemoveAt, so 1 means the list just
                                // emptied; releasing the connection point and nulling both fields
                                // makes the next add run Init afresh.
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
        public _ISPControllerEventsV4_EventProvider(object ContainerObject)
        {
            // The weak reference ignores resurrection and does not keep the container alive.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject, false);
        }
        public void Dispose()
        {
            ReleaseSinks();
            // Skips finalization of this instance once ReleaseSinks has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
