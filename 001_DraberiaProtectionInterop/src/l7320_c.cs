/*
 * Bridges COM connection-point events from a license controller to .NET delegates, for two event
 * interfaces. Each EventProvider holds a weak reference to the COM object acting as the
 * connection-point container; when no connection point is held yet, an add_ call runs Init, which
 * looks up the connection point and creates the helper list. Every add_ call then creates a fresh
 * SinkHelper, advises it on that connection point, stores the returned cookie and the single
 * delegate, and keeps the helper in the list. The COM source calls the helper's interface methods,
 * and each one forwards to its delegate if that delegate is set. A remove_ call finds the first
 * helper holding an equal delegate, unadvises it by cookie, and releases the connection point once
 * the last helper is gone, so a later add_ starts again with Init.
 */
using System;
using System.Runtime.InteropServices;
using Variant = System.Object;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// COM-visible sink object that the connection point calls back. ClassInterface None means COM
    /// sees only the implemented event interface and no generated class interface, and FHidden
    /// marks the type as hidden in the type library. One instance is made per subscribed handler,
    /// so at most one of the three delegate fields is set on any instance, and the other event
    /// methods on it do nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ILicenseControllerEvents_SinkHelper : _ILicenseControllerEvents
    {
        /// <summary>
        /// Set only by add_LicenseStateChanged and null on helpers created for the other two
        /// events, which is what lets remove_LicenseStateChanged skip those helpers.
        /// </summary>
        public _ILicenseControllerEvents_LicenseStateChangedEventHandler m_LicenseStateChangedDelegate;
        public _ILicenseControllerEvents_LicenseConfigChangedEventHandler m_LicenseConfigChangedDelegate;
        public _ILicenseControllerEvents_LicenseProcessingErrorEventHandler m_LicenseProcessingErrorDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper. The remove_ methods pass it
        /// back to Unadvise, so it must stay unchanged while the helper is advised.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Called by the COM source. It forwards the state value unchanged when a handler is set
        /// and otherwise returns without effect, so a call arriving on a helper subscribed for
        /// another event stops here.
        /// </summary>
        public void LicenseStateChanged(_LicenseStateEnum a)
        {
            if (m_LicenseStateChangedDelegate != null)
            {
                m_LicenseStateChangedDelegate(a);
                return;
            }
            return;
        }
        /// <summary>
        /// Forwards the option name and the untyped value b exactly as received; b is neither
        /// checked nor converted here.
        /// </summary>
        public void LicenseConfigChanged(_LicenseConfigOptionName a, object b)
        {
            if (m_LicenseConfigChangedDelegate != null)
            {
                m_LicenseConfigChangedDelegate(a, b);
                return;
            }
            return;
        }
        /// <summary>
        /// Uses the same forwarding rule as the other two methods: the return code reaches a
        /// handler only if add_LicenseProcessingError created this helper.
        /// </summary>
        public void LicenseProcessingError(_ReturnCode a)
        {
            if (m_LicenseProcessingErrorDelegate != null)
            {
                m_LicenseProcessingErrorDelegate(a);
                return;
            }
            return;
        }
        /// <summary>
        /// Internal, so only this assembly creates helpers. All fields start empty, and an add_
        /// method fills the cookie and one delegate right after Advise.
        /// </summary>
        internal _ILicenseControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_LicenseStateChangedDelegate = null;
            m_LicenseConfigChangedDelegate = null;
            m_LicenseProcessingErrorDelegate = null;
            return;
        }
    }
    internal sealed partial class _ILicenseControllerEvents_EventProvider : _ILicenseControllerEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider alone does not keep the COM container reachable. Init reads Target
        /// and casts it back to IConnectionPointContainer.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Advised helpers in subscription order. It is null before the first add_ and again after
        /// the last helper is removed, and the remove_ methods treat null as nothing to remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface. Null means not initialized, and the add_
        /// methods test this field, not the list, to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Builds the interface ID from sixteen bytes in Guid(byte[]) order, asks the container for
        /// the matching connection point, and starts an empty helper list. Both fields are set here
        /// so an add_ method can use them right after.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint;
	        connectionPoint = null;
	        Guid guid;
	        byte arrayByte0;
	        byte arrayByte1;
	        byte arrayByte2;
	        byte arrayByte3;
	        byte arrayByte4;
	        byte arrayByte5;
	        byte arrayByte6;
	        byte arrayByte7;
	        byte arrayByte8;
	        byte arrayByte9;
	        byte arrayByte10;
	        byte arrayByte11;
	        byte arrayByte12;
	        byte arrayByte13;
	        byte arrayByte14;
	        byte arrayByte15;
	        arrayByte0 = 98;
	        arrayByte1 = 21;
	        arrayByte2 = 32;
	        arrayByte3 = 197;
	        arrayByte4 = 45;
	        arrayByte5 = 51;
	        arrayByte6 = 133;
	        arrayByte7 = 67;
	        arrayByte8 = 135;
	        arrayByte9 = 231;
	        arrayByte10 = 43;
	        arrayByte11 = 180;
	        arrayByte12 = 27;
	        arrayByte13 = 22;
	        arrayByte14 = 148;
	        arrayByte15 = 170;
	        guid = new Guid(new byte[] { arrayByte0, arrayByte1, arrayByte2, arrayByte3, arrayByte4, arrayByte5, arrayByte6, arrayByte7, arrayByte8, arrayByte9, arrayByte10, arrayByte11, arrayByte12, arrayByte13, arrayByte14, arrayByte15});
	        ((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
	        m_ConnectionPoint = ((IConnectionPoint) connectionPoint);
	        m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Runs under a lock on this provider, so Init, Advise and the list update happen as one
        /// step relative to the other add_ and remove_ calls. If Advise throws, the helper is never
        /// added and the finally block still releases the lock.
        /// </summary>
        public void add_LicenseStateChanged(_ILicenseControllerEvents_LicenseStateChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                // The ref flag becomes true only when the lock is actually taken, so the finally
                // block exits the monitor only in that case.
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ILicenseControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _ILicenseControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                // The helper is advised before its cookie and delegate are filled in, because the
                // cookie is known only once Advise returns.
                m_ConnectionPoint.Advise(((_ILicenseControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_LicenseStateChangedDelegate = a;
                // Adding the same handler twice creates two helpers and two advisements, so the
                // handler runs twice per event and needs two removes.
                m_aEventSinkHelpers.Add(((_ILicenseControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Scans the helpers from index 0 and removes only the first one whose state delegate
        /// equals a. If none matches, or the list is null, nothing changes.
        /// </summary>
        public void remove_LicenseStateChanged(_ILicenseControllerEvents_LicenseStateChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_aEventSinkHelpers != null))
                {
                    int iIdx;
                    int iSinkCount;
                    iIdx = 0;
                    // The count is captured before any removal. The loop ends at the first match,
                    // so the shrinking list is never indexed past its end.
                    iSinkCount = m_aEventSinkHelpers.Count;
                    if ((0 < iSinkCount))
                    do
                    {
                        _ILicenseControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_ILicenseControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        // Helpers made for the other two events hold null here and are skipped.
                        if (((sinkHelper.m_LicenseStateChangedDelegate == null) == false))
                        {
                            // Delegate.Equals compares target and method, so a newly built
                            // delegate for the same method and object matches the stored one.
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_LicenseStateChangedDelegate).Equals(((object) a))))
                            {
                                // Example: with helpers [x, y, z] and y matching, y is removed at
                                // index 1, Unadvise gets y's cookie, and because the captured
                                // count 3 is over 1 the loop breaks, leaving [x, z].
                                m_aEventSinkHelpers.RemoveAt(iIdx);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The list holds helpers for all three events, so this count
                                // covers all of them. A captured count of 1 means the helper just
                                // removed was the only one of any kind, and the code falls through
                                // to drop the connection point.
                                if ((1 < iSinkCount))
                                {
                                    break;
                                }
                                // Releases the runtime wrapper's reference on the connection
                                // point. Clearing both fields returns the provider to its starting
                                // state, so the next add_ runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        iIdx = (iIdx + 1);
                    }
                    while ((iIdx < iSinkCount));
                }
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Follows the same steps as add_LicenseStateChanged, but the new helper carries only the
        /// config handler.
        /// </summary>
        public void add_LicenseConfigChanged(_ILicenseControllerEvents_LicenseConfigChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ILicenseControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _ILicenseControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_ILicenseControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_LicenseConfigChangedDelegate = a;
                m_aEventSinkHelpers.Add(((_ILicenseControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Uses the same search as remove_LicenseStateChanged, matching on the config delegate.
        /// When the last helper of any event is removed, the shared connection point is released.
        /// </summary>
        public void remove_LicenseConfigChanged(_ILicenseControllerEvents_LicenseConfigChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_aEventSinkHelpers != null))
                {
                    int iIdx;
                    int iSinkCount;
                    iIdx = 0;
                    iSinkCount = m_aEventSinkHelpers.Count;
                    if ((0 < iSinkCount))
                    do
                    {
                        _ILicenseControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_ILicenseControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_LicenseConfigChangedDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_LicenseConfigChangedDelegate).Equals(((object) a))))
                            {
                                m_aEventSinkHelpers.RemoveAt(iIdx);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < iSinkCount))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        iIdx = (iIdx + 1);
                    }
                    while ((iIdx < iSinkCount));
                }
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Shares the single list and connection point with the other two events, so this
        /// subscription keeps the connection alive even after the other events' handlers are
        /// removed.
        /// </summary>
        public void add_LicenseProcessingError(_ILicenseControllerEvents_LicenseProcessingErrorEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ILicenseControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _ILicenseControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_ILicenseControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_LicenseProcessingErrorDelegate = a;
                m_aEventSinkHelpers.Add(((_ILicenseControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches on the processing-error delegate only, so an equal delegate subscribed to
        /// another event is not touched.
        /// </summary>
        public void remove_LicenseProcessingError(_ILicenseControllerEvents_LicenseProcessingErrorEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_aEventSinkHelpers != null))
                {
                    int iIdx;
                    int iSinkCount;
                    iIdx = 0;
                    iSinkCount = m_aEventSinkHelpers.Count;
                    if ((0 < iSinkCount))
                    do
                    {
                        _ILicenseControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_ILicenseControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_LicenseProcessingErrorDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_LicenseProcessingErrorDelegate).Equals(((object) a))))
                            {
                                m_aEventSinkHelpers.RemoveAt(iIdx);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < iSinkCount))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        iIdx = (iIdx + 1);
                    }
                    while ((iIdx < iSinkCount));
                }
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Casts the argument to IConnectionPointContainer immediately, so an argument that is not
        /// a container fails here rather than at the first add_ call.
        /// </summary>
        public _ILicenseControllerEvents_EventProvider(object a)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer) a));
            return;
        }
        /// <summary>
        /// Calls ReleaseSinks, then GC.SuppressFinalize, so the runtime does not run a finalizer
        /// for this instance afterward.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Sink for the second event interface, with a single delegate slot. The V2 provider creates
    /// one of these per KeyDetailsResponse handler.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ILicenseControllerEventsV2_SinkHelper : _ILicenseControllerEventsV2
    {
        public _ILicenseControllerEventsV2_KeyDetailsResponseEventHandler m_KeyDetailsResponseDelegate;
        /// <summary>
        /// Cookie from Advise on the V2 connection point, which remove_KeyDetailsResponse uses to
        /// unadvise this helper.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes the integer a and the string b to the handler as received, or does nothing when
        /// no handler is set.
        /// </summary>
        public void KeyDetailsResponse(int a, string b)
        {
            if (m_KeyDetailsResponseDelegate != null)
            {
                m_KeyDetailsResponseDelegate(a, b);
                return;
            }
            return;
        }
        internal _ILicenseControllerEventsV2_SinkHelper()
        {
            m_dwCookie = 0;
            m_KeyDetailsResponseDelegate = null;
            return;
        }
    }
    internal sealed partial class _ILicenseControllerEventsV2_EventProvider : _ILicenseControllerEventsV2_Event, IDisposable
    {
        /// <summary>
        /// These three fields have the same roles and lifecycle as in the first provider, but they
        /// are tied to a different connection point.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Performs the same lookup as the first provider's Init with a different sixteen-byte
        /// interface ID, so each provider advises on its own connection point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint;
	        connectionPoint = null;
	        Guid guid;
	        byte arrayByte0;
	        byte arrayByte1;
	        byte arrayByte2;
	        byte arrayByte3;
	        byte arrayByte4;
	        byte arrayByte5;
	        byte arrayByte6;
	        byte arrayByte7;
	        byte arrayByte8;
	        byte arrayByte9;
	        byte arrayByte10;
	        byte arrayByte11;
	        byte arrayByte12;
	        byte arrayByte13;
	        byte arrayByte14;
	        byte arrayByte15;
	        arrayByte0 = 148;
	        arrayByte1 = 126;
	        arrayByte2 = 253;
	        arrayByte3 = 45;
	        arrayByte4 = 230;
	        arrayByte5 = 71;
	        arrayByte6 = 58;
	        arrayByte7 = 72;
	        arrayByte8 = 180;
	        arrayByte9 = 253;
	        arrayByte10 = 220;
	        arrayByte11 = 88;
	        arrayByte12 = 106;
	        arrayByte13 = 82;
	        arrayByte14 = 206;
	        arrayByte15 = 93;
	        guid = new Guid(new byte[] { arrayByte0, arrayByte1, arrayByte2, arrayByte3, arrayByte4, arrayByte5, arrayByte6, arrayByte7, arrayByte8, arrayByte9, arrayByte10, arrayByte11, arrayByte12, arrayByte13, arrayByte14, arrayByte15});
	        ((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
	        m_ConnectionPoint = ((IConnectionPoint) connectionPoint);
	        m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// This interface has only one event, so each helper this method adds to the list carries a
        /// KeyDetailsResponse delegate.
        /// </summary>
        public void add_KeyDetailsResponse(_ILicenseControllerEventsV2_KeyDetailsResponseEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ILicenseControllerEventsV2_SinkHelper sinkHelper;
                sinkHelper = new _ILicenseControllerEventsV2_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_ILicenseControllerEventsV2) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_KeyDetailsResponseDelegate = a;
                m_aEventSinkHelpers.Add(((_ILicenseControllerEventsV2_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removing the last remaining helper in this list releases the V2 connection point and
        /// nulls both fields, and the next add_KeyDetailsResponse runs Init again.
        /// </summary>
        public void remove_KeyDetailsResponse(_ILicenseControllerEventsV2_KeyDetailsResponseEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_aEventSinkHelpers != null))
                {
                    int iIdx;
                    int iSinkCount;
                    iIdx = 0;
                    iSinkCount = m_aEventSinkHelpers.Count;
                    if ((0 < iSinkCount))
                    do
                    {
                        _ILicenseControllerEventsV2_SinkHelper sinkHelper;
                        sinkHelper = ((_ILicenseControllerEventsV2_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_KeyDetailsResponseDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_KeyDetailsResponseDelegate).Equals(((object) a))))
                            {
                                m_aEventSinkHelpers.RemoveAt(iIdx);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((1 < iSinkCount))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        iIdx = (iIdx + 1);
                    }
                    while ((iIdx < iSinkCount));
                }
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Casts once and keeps only a weak reference; Init looks the container up again from that
        /// reference each time it runs.
        /// </summary>
        public _ILicenseControllerEventsV2_EventProvider(object a)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer) a));
            return;
        }
        /// <summary>
        /// Uses the same disposal sequence as the first provider: ReleaseSinks, then suppression of
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
