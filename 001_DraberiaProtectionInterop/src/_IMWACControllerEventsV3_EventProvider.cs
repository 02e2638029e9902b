/*
 * Lets managed code subscribe to the StatusChangedCallback event of a COM object through its
 * connection point. The constructor keeps only a weak reference to the container, and the first
 * add calls Init to fetch the connection point and start a list of sink helpers. Each add creates
 * one helper, advises it and stores its cookie and delegate. Each remove unadvises the matching
 * helper and, when it was the last one, releases the connection point so that a later add starts
 * over. Add and remove both lock on this instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Threading;

namespace Draberia.Protection.Interop
{
    internal sealed partial class _IMWACControllerEventsV3_EventProvider : IDisposable
    {
        /// <summary>
        /// Runs lazily on the first add, or on the first add after the last sink was removed. If
        /// the container has been collected, Target is null and the FindConnectionPoint call
        /// throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // These 16 bytes form the IID passed to FindConnectionPoint and select which outgoing
            // interface's connection point comes back.
            Guid tmpIID = new Guid(new byte[] { 0x37, 0x4d, 0x18, 0x19, 0x38, 0x69, 0x54, 0x4f, 0xba, 0xfd, 0x32, 0x40, 0xf0, 0xfa, 0x75, 0xe6 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            // A fresh, empty list for each connection point; remove later sets it back to null
            // together with m_ConnectionPoint.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_StatusChangedCallback(_IMWACControllerEventsV3_StatusChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken tells the finally block whether Enter acquired the monitor, so Exit
                // runs only for a lock that is actually held.
                Monitor.Enter(this, ref lockTaken);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IMWACControllerEventsV3_SinkHelper tmpSinkHelper = new _IMWACControllerEventsV3_SinkHelper();

                Int32 tmpCookie;
                // Advise registers the helper as the event sink and returns the cookie for this
                // connection. If it throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);

                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Until this assignment, an event that reaches the helper finds a null delegate
                // and is ignored.
                tmpSinkHelper.m_StatusChangedCallbackDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Does nothing when no sink is registered or when no helper holds an equal delegate. Only
        /// the first match is removed, so a handler added twice needs two removes.
        /// </summary>
        public void remove_StatusChangedCallback(_IMWACControllerEventsV3_StatusChangedCallbackEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);


                if (m_aEventSinkHelpers != null)
                {
                    Int32 tmpSinkHelperIndex;
                    Int32 tmpSinkHelperCount = m_aEventSinkHelpers.Count;

                    for (tmpSinkHelperIndex = 0; tmpSinkHelperIndex < tmpSinkHelperCount; tmpSinkHelperIndex++)
                    {
                        _IMWACControllerEventsV3_SinkHelper tmpSinkHelper = (_IMWACControllerEventsV3_SinkHelper)m_aEventSinkHelpers[tmpSinkHelperIndex];

                        if (tmpSinkHelper.m_StatusChangedCallbackDelegate != null && tmpSinkHelper.m_StatusChangedCallbackDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpSinkHelperIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

                            // The count was read before RemoveAt, so 1 means the list is now
                            // empty. For example, after adding A and B, removing A sees 2 and
                            // keeps the connection point, while removing B sees 1 and releases it.
                            if (tmpSinkHelperCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving right after RemoveAt stops the loop from indexing past the
                            // shortened list.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public _IMWACControllerEventsV3_EventProvider(Object connectionPointContainer)
        {
            // The weak reference does not keep the container alive. The cast throws if the object
            // is not an IConnectionPointContainer.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
        }

        public void Dispose()
        {
            // GC.SuppressFinalize then asks the runtime not to run this object's finalizer.
            ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
