/*
 * Carries one COM event, a detected script command line with module name, process ID, cached file
 * SHA-256, flags and the command line, over to a managed delegate. The source calls the sink
 * helper, and the helper forwards the call to its delegate if one is set. The event provider finds
 * the connection point lazily and registers one helper per added delegate with Advise. On removal
 * it calls Unadvise with that helper's cookie, and it releases the connection point and the list
 * when the last helper is gone.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IRTPControllerEventsV6_SinkHelper
    {
        /// <summary>
        /// The COM source calls this with the event arguments, which are passed on unchanged; with
        /// no delegate set, the call does nothing.
        /// </summary>
        public void ScriptCLIDetectedCallback(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine)
        {
            if (this.m_ScriptCLIDetectedCallbackDelegate != null)
            {
                this.m_ScriptCLIDetectedCallbackDelegate(bstrModuleName, dwPID, bstrCachedFileSHA256, dwFlags, bstrCommandLine);
            }
        }

        /// <summary>
        /// The cookie starts at 0 and the delegate at null, so an event that arrives before the
        /// delegate is assigned is ignored by the null check above.
        /// </summary>
        internal _IRTPControllerEventsV6_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ScriptCLIDetectedCallbackDelegate = null;
        }
    }

    internal sealed partial class _IRTPControllerEventsV6_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up this interface's connection point on the still-live source and starts a new
        /// helper list; add calls it under the lock when no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connpoint = null;
            Guid IID__IRTPControllerEventsV6 = new Guid(new byte[] { 0x60, 0x73, 0x92, 8, 11, 0x71, 0x3b, 0x48, 190, 0xec, 0x17, 0xe5, 0x1f, 0xf8, 0x4a, 0xf9 });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID__IRTPControllerEventsV6, out connpoint);
            this.m_ConnectionPoint = (IConnectionPoint) connpoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call makes a separate helper and Advise registration, even for a delegate that was
        /// added before. The cookie and delegate are stored only after Advise returns.
        /// </summary>
        public void add_ScriptCLIDetectedCallback(_IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV6_SinkHelper item = new _IRTPControllerEventsV6_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ScriptCLIDetectedCallbackDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first helper whose delegate equals oDelegate. When that was the last
        /// one (count 1 before removal), the connection point is released and both fields are reset
        /// to null, so the next add runs Init again.
        /// </summary>
        public void remove_ScriptCLIDetectedCallback(_IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler oDelegate)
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
                        _IRTPControllerEventsV6_SinkHelper helper = 
                            (_IRTPControllerEventsV6_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScriptCLIDetectedCallbackDelegate != null) && 
                            helper.m_ScriptCLIDetectedCallbackDelegate.Equals(oDelegate))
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
        /// Keeps only a short weak reference to the source; objSource must implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IRTPControllerEventsV6_EventProvider(object objSource)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) objSource, false);
        }

        /// <summary>
        /// SuppressFinalize runs only after ReleaseSinks returns.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            GC.SuppressFinalize(this);
        }
    }
}
