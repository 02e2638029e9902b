/*
 * Carries one COM event, a feature enabled state change with the feature and its new flag, over to
 * a managed delegate. The source calls the sink helper, which passes both values to its delegate
 * if one is set. The event provider finds the connection point lazily, calls Advise once per added
 * delegate with a new helper, and keeps the helpers with their cookies. Removing the last helper
 * unadvises it, releases the connection point and clears the list, so the next add starts again
 * from Init.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IRTPControllerEventsV8_SinkHelper
    {
        /// <summary>
        /// Passes the feature and its new state on unchanged; with no delegate set, the call does
        /// nothing.
        /// </summary>
        public void RTPFeatureEnabledChanged(_RTPFeature tFeature, bool bEnabled)
        {
            if (this.m_RTPFeatureEnabledChangedDelegate != null)
            {
                this.m_RTPFeatureEnabledChangedDelegate(tFeature, bEnabled);
            }
        }

        /// <summary>
        /// The cookie is 0 and the delegate null until set, and the null check above ignores events
        /// that arrive before then.
        /// </summary>
        internal _IRTPControllerEventsV8_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_RTPFeatureEnabledChangedDelegate = null;
        }
    }

    internal sealed partial class _IRTPControllerEventsV8_EventProvider : IDisposable
    {
        /// <summary>
        /// Uses this interface's own ID to find the connection point on the source, which must
        /// still be reachable through the weak reference.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connpoint = null;
            Guid IID__IRTPControllerEventsV8 = new Guid(new byte[] { 0xab, 0x90, 0x17, 0x9b, 0xb0, 0x65, 80, 0x4f, 0x81, 0x2f, 0x7c, 200, 0x6f, 0xa9, 0x4a, 0xf7 });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID__IRTPControllerEventsV8, out connpoint);
            this.m_ConnectionPoint = (IConnectionPoint) connpoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// One helper and one Advise cookie per call, even when the same delegate is added more
        /// than once.
        /// </summary>
        public void add_RTPFeatureEnabledChanged(_IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler oDelegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRTPControllerEventsV8_SinkHelper item = new _IRTPControllerEventsV8_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_RTPFeatureEnabledChangedDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only the first equal delegate is removed. When the list held just that one helper, the
        /// connection point is released and the fields are nulled.
        /// </summary>
        public void remove_RTPFeatureEnabledChanged(_IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler oDelegate)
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
                        _IRTPControllerEventsV8_SinkHelper helper = 
                            (_IRTPControllerEventsV8_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_RTPFeatureEnabledChangedDelegate != null) && 
                            helper.m_RTPFeatureEnabledChangedDelegate.Equals(oDelegate))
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
        public _IRTPControllerEventsV8_EventProvider(object objSource)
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
