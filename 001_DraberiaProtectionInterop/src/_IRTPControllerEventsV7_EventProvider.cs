/*
 * Carries one COM event, whose single argument is an application control event in wire format as a
 * string, over to a managed delegate. The source calls the sink helper, which forwards the string
 * to its delegate if one is set. The event provider finds the connection point lazily, registers a
 * new helper with Advise for every added delegate, and on removal calls Unadvise with the cookie
 * of the first matching helper. It releases the connection point and the list once the last helper
 * is removed.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IRTPControllerEventsV7_SinkHelper
    {
        /// <summary>
        /// The string reaches the handler exactly as the source sent it; nothing is parsed here.
        /// </summary>
        public void ApplicationControlEventCallback(string bstrWireFormatAppControlEvent)
        {
            if (this.m_ApplicationControlEventCallbackDelegate != null)
            {
                this.m_ApplicationControlEventCallbackDelegate(bstrWireFormatAppControlEvent);
            }
        }

        /// <summary>
        /// The null delegate means events that arrive before a handler is assigned are ignored.
        /// </summary>
        internal _IRTPControllerEventsV7_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ApplicationControlEventCallbackDelegate = null;
        }
    }

    internal sealed partial class _IRTPControllerEventsV7_EventProvider : IDisposable
    {
        /// <summary>
        /// Finds the connection point for this interface's ID on the source, which must still be
        /// alive, and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connpoint = null;
            Guid IID__IRTPControllerEventsV7 = new Guid(new byte[] { 0xf9, 0x3a, 0x42, 0x2e, 210, 0x25, 30, 0x45, 0x8d, 0x81, 8, 212, 0x4f, 0x63, 0xd8, 0x3f });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID__IRTPControllerEventsV7, out connpoint);
            this.m_ConnectionPoint = (IConnectionPoint) connpoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The first add, or the first add after everything was released, runs Init. Adding the
        /// same delegate twice creates two registrations.
        /// </summary>
        public void add_ApplicationControlEventCallback(_IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV7_SinkHelper item = new _IRTPControllerEventsV7_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ApplicationControlEventCallbackDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises and drops the first helper whose delegate is equal to oDelegate. With count 1
        /// before removal, the list is now empty, so the connection point is released and both
        /// fields go to null.
        /// </summary>
        public void remove_ApplicationControlEventCallback(_IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRTPControllerEventsV7_SinkHelper helper = 
                            (_IRTPControllerEventsV7_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ApplicationControlEventCallbackDelegate != null) && 
                            helper.m_ApplicationControlEventCallbackDelegate.Equals(oDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The weak reference does not keep the source alive; the cast requires objSource to
        /// implement IConnectionPointContainer.
        /// </summary>
        public _IRTPControllerEventsV7_EventProvider(object objSource)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) objSource, false);
        }

        /// <summary>
        /// SuppressFinalize runs only after ReleaseSinks has returned.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            GC.SuppressFinalize(this);
        }

    }
}
