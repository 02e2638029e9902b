/*
 * Lets managed code subscribe to the StartupComplete event of a COM object that exposes connection
 * points. The constructor keeps only a weak reference to the container, and the first
 * add_StartupComplete runs Init, which finds the connection point and creates the helper list.
 * Each subscription advises its own sink helper and keeps it with its cookie, and
 * remove_StartupComplete unadvises the matching helper, releasing the connection point once the
 * last one goes. Every add and remove locks on the provider instance.
 */
namespace Draberia.Protection.Interop
{
    internal sealed partial class _IAEControllerEventsV5_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Runs under the caller's lock only when m_ConnectionPoint is null; the connection point
        /// and the helper list are set together here and cleared together in remove.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Guid(byte[]) needs exactly 16 bytes; the array is used as-is as the id for the
            // lookup below.
            byte[] tempByteArray = new byte[] { (byte)19, (byte)69, (byte)138, (byte)105, (byte)240, (byte)101, (byte)163, (byte)70, (byte)150, (byte)51, (byte)34, (byte)10, (byte)110, (byte)77, (byte)29, (byte)7 };
            System.Guid tempGuid = new System.Guid(tempByteArray);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Every call advises a new sink, even for a delegate already subscribed, so adding one
        /// handler twice yields two helpers and two calls per event.
        /// </summary>
        public void add_StartupComplete(_IAEControllerEventsV5_StartupCompleteEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IAEControllerEventsV5_SinkHelper tempSinkHelper = new _IAEControllerEventsV5_SinkHelper();
                int tempCookie = 0;
                // Advise returns the cookie that Unadvise needs later; keeping it on the helper is
                // how remove finds this subscription.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_StartupCompleteDelegate = _delegate;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StartupComplete(_IAEControllerEventsV5_StartupCompleteEventHandler _delegate)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The list is null before the first add and after the last removal, so removing
                // then changes nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tempCount; i = (i + 1))
                    {
                        _IAEControllerEventsV5_SinkHelper tempSinkHelper = (_IAEControllerEventsV5_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_StartupCompleteDelegate != null)
                        {
                            // Delegate.Equals compares target and method, so an equal delegate
                            // matches; the break removes at most the first match.
                            if (((System.Delegate)tempSinkHelper.m_StartupCompleteDelegate).Equals(_delegate))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount is the size before RemoveAt, so 1 means the list is
                                // now empty: the connection point is released, both fields are
                                // nulled, and the next add runs Init again. With two handlers the
                                // first removal sees 2 and keeps the connection.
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
        public _IAEControllerEventsV5_EventProvider(object ContainerObject)
        {
            // The weak reference does not track resurrection, so the provider alone does not keep
            // the container alive.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject, false);
        }
        public void Dispose()
        {
            ReleaseSinks();
            // Called after ReleaseSinks so the runtime skips finalization of this instance.
            System.GC.SuppressFinalize(this);
        }
    }
}
