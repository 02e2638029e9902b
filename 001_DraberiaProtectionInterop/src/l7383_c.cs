/*
 * Bridges COM connection-point events from an update controller to .NET delegates. For the first
 * event interface, an EventProvider keeps a weak reference to the COM container and, when no
 * connection point is held, an add_ call looks up the connection point and creates a helper list.
 * Each of the six add_ methods advises a new SinkHelper that carries just that one handler and
 * records its cookie. Each remove_ method unadvises the first helper with an equal delegate and
 * drops the connection point when the list, which all six events share, becomes empty. The COM
 * source calls the helper's methods, which forward their arguments unchanged to whichever delegate
 * is set, and the V2 sink helper forwards two more events the same way.
 */
using System;
using System.Runtime.InteropServices;
using Variant = System.Object;
using System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop
{
    /// <summary>
    /// One instance is advised per handler, so at most one of the six delegate fields is set and
    /// the other five event methods return without effect. The attributes hide the class in the
    /// type library and expose only the event interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IUpdateControllerEvents_SinkHelper : _IUpdateControllerEvents
    {
        /// <summary>
        /// Each of these six fields is set by its matching add_ method in the provider and read by
        /// the matching remove_ method to find the helper to unadvise.
        /// </summary>
        public _IUpdateControllerEvents_ConfigurationChangedEventHandler m_ConfigurationChangedDelegate;
        public _IUpdateControllerEvents_UpdateProgressEventHandler m_UpdateProgressDelegate;
        public _IUpdateControllerEvents_ControllerStateEventHandler m_ControllerStateDelegate;
        public _IUpdateControllerEvents_UpdateAvailableEventHandler m_UpdateAvailableDelegate;
        public _IUpdateControllerEvents_UpdateDownloadedEventHandler m_UpdateDownloadedDelegate;
        public _IUpdateControllerEvents_UpdateAppliedEventHandler m_UpdateAppliedDelegate;
        /// <summary>
        /// Cookie returned by Advise. Unadvise needs it, so it identifies this helper's connection
        /// to the COM source.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Forwards the option and the untyped value b as they arrive; b is not checked or
        /// converted here.
        /// </summary>
        public void ConfigurationChanged(_UpdateConfigOptions a, object b)
        {
            if (m_ConfigurationChangedDelegate != null)
            {
                m_ConfigurationChangedDelegate(a, b);
                return;
            }
            return;
        }
        /// <summary>
        /// Passes all five arguments in the same order, a through e, and does not reorder, clamp or
        /// validate the integer values.
        /// </summary>
        public void UpdateProgress(_UpdatePackageType a, _UpdatePhase b, int c, int d, int e)
        {
            if (m_UpdateProgressDelegate != null)
            {
                m_UpdateProgressDelegate(a, b, c, d, e);
                return;
            }
            return;
        }
        /// <summary>
        /// Forwards the controller state when a handler is set; otherwise the call has no effect.
        /// </summary>
        public void ControllerState(_UpdateControllerState a)
        {
            if (m_ControllerStateDelegate != null)
            {
                m_ControllerStateDelegate(a);
                return;
            }
            return;
        }
        /// <summary>
        /// Forwards the package type, flag and string unchanged, with no check on the string.
        /// </summary>
        public void UpdateAvailable(_UpdatePackageType a, bool b, string c)
        {
            if (m_UpdateAvailableDelegate != null)
            {
                m_UpdateAvailableDelegate(a, b, c);
                return;
            }
            return;
        }
        /// <summary>
        /// Forwards its four arguments in order to the downloaded handler when that handler is set.
        /// </summary>
        public void UpdateDownloaded(string a, _UpdatePackageType b, string c, bool d)
        {
            if (m_UpdateDownloadedDelegate != null)
            {
                m_UpdateDownloadedDelegate(a, b, c, d);
                return;
            }
            return;
        }
        /// <summary>
        /// Takes the same argument list as UpdateDownloaded but routes to its own delegate, so a
        /// handler for one of these two events never sees the other.
        /// </summary>
        public void UpdateApplied(string a, _UpdatePackageType b, string c, bool d)
        {
            if (m_UpdateAppliedDelegate != null)
            {
                m_UpdateAppliedDelegate(a, b, c, d);
                return;
            }
            return;
        }
        /// <summary>
        /// Starts with no cookie and no handlers. The provider fills the cookie and one delegate
        /// right after Advise.
        /// </summary>
        internal _IUpdateControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ConfigurationChangedDelegate = null;
            m_UpdateProgressDelegate = null;
            m_ControllerStateDelegate = null;
            m_UpdateAvailableDelegate = null;
            m_UpdateDownloadedDelegate = null;
            m_UpdateAppliedDelegate = null;
            return;
        }
    }
    internal sealed partial class _IUpdateControllerEvents_EventProvider : _IUpdateControllerEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the container object, read only in Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// List shared by all six events. It is null until Init runs and null again after its last
        /// helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before Init and after the last removal. The add_ methods use this null test to
        /// decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Constructs the interface ID from sixteen bytes, finds that connection point on the
        /// container held by the weak reference, and sets the helper list to a new empty list.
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
	        arrayByte0 = 210;
	        arrayByte1 = 67;
	        arrayByte2 = 138;
	        arrayByte3 = 99;
	        arrayByte4 = 117;
	        arrayByte5 = 84;
	        arrayByte6 = 75;
	        arrayByte7 = 66;
	        arrayByte8 = 135;
	        arrayByte9 = 184;
	        arrayByte10 = 4;
	        arrayByte11 = 33;
	        arrayByte12 = 9;
	        arrayByte13 = 215;
	        arrayByte14 = 118;
	        arrayByte15 = 143;
	        guid = new Guid(new byte[] { arrayByte0, arrayByte1, arrayByte2, arrayByte3, arrayByte4, arrayByte5, arrayByte6, arrayByte7, arrayByte8, arrayByte9, arrayByte10, arrayByte11, arrayByte12, arrayByte13, arrayByte14, arrayByte15});
	        ((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
	        m_ConnectionPoint = ((IConnectionPoint) connectionPoint);
	        m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Locks the provider, runs Init if no connection point exists, then advises a new helper
        /// that carries only this handler.
        /// </summary>
        public void add_ConfigurationChanged(_IUpdateControllerEvents_ConfigurationChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                // Example: after the last remove of any event sets both fields to null, this check
                // is true again, so the connection point is looked up afresh.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                // The helper is passed as the event interface, and the connection point returns
                // the cookie that remove_ needs later.
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_ConfigurationChangedDelegate = a;
                // Adding the same delegate twice yields two helpers, so the handler runs twice per
                // event until it is removed twice.
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                // The monitor is exited only if Enter set the flag, so an exception before the
                // lock is taken does not lead to a call to Exit.
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Finds the first helper whose config delegate equals a and unadvises it. The connection
        /// is kept only if helpers for any event were present besides this one.
        /// </summary>
        public void remove_ConfigurationChanged(_IUpdateControllerEvents_ConfigurationChangedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                // A null list means no subscription is active, so the call returns with nothing to
                // remove.
                if ((m_aEventSinkHelpers != null))
                {
                    int iIdx;
                    int iSinkCount;
                    iIdx = 0;
                    iSinkCount = m_aEventSinkHelpers.Count;
                    // Captured before removal, this value serves both as the loop bound and as the
                    // test for whether the removed helper was the last one.
                    if ((0 < iSinkCount))
                    do
                    {
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        // Helpers created for the other five events hold null here and are passed
                        // over.
                        if (((sinkHelper.m_ConfigurationChangedDelegate == null) == false))
                        {
                            // Delegate equality compares target and method, so a separately
                            // created delegate for the same method and object still matches.
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_ConfigurationChangedDelegate).Equals(((object) a))))
                            {
                                // The helper leaves the list before Unadvise, but the local
                                // variable still holds it, so its cookie remains readable.
                                m_aEventSinkHelpers.RemoveAt(iIdx);
                                // Unadvise takes the cookie returned when this helper was advised,
                                // which tells the COM source to stop calling it.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with two helpers, one for progress and one for config,
                                // removing config leaves one and breaks. Removing the remaining
                                // one later sees a count of 1 and releases the connection point.
                                if ((1 < iSinkCount))
                                {
                                    break;
                                }
                                // Releases the runtime's reference to the connection point and
                                // clears both fields, so the provider returns to its initial
                                // state.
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
        /// Uses the same subscription path as add_ConfigurationChanged, with the handler stored in
        /// the progress field.
        /// </summary>
        public void add_UpdateProgress(_IUpdateControllerEvents_UpdateProgressEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_UpdateProgressDelegate = a;
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches on the progress delegate. The loop stops at the first match, so any later
        /// duplicates stay advised.
        /// </summary>
        public void remove_UpdateProgress(_IUpdateControllerEvents_UpdateProgressEventHandler a)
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
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_UpdateProgressDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_UpdateProgressDelegate).Equals(((object) a))))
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
        /// Subscribes a controller-state handler through its own helper and cookie.
        /// </summary>
        public void add_ControllerState(_IUpdateControllerEvents_ControllerStateEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_ControllerStateDelegate = a;
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Uses the same search and release rule, keyed on the controller-state delegate.
        /// </summary>
        public void remove_ControllerState(_IUpdateControllerEvents_ControllerStateEventHandler a)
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
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_ControllerStateDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_ControllerStateDelegate).Equals(((object) a))))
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
        /// Adds an available-update handler. Init runs here only if no connection point is
        /// currently held.
        /// </summary>
        public void add_UpdateAvailable(_IUpdateControllerEvents_UpdateAvailableEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_UpdateAvailableDelegate = a;
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removing the last available-update handler does not release the connection point while
        /// helpers for other events remain in the list.
        /// </summary>
        public void remove_UpdateAvailable(_IUpdateControllerEvents_UpdateAvailableEventHandler a)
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
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_UpdateAvailableDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_UpdateAvailableDelegate).Equals(((object) a))))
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
        /// Subscribes a downloaded-update handler through its own helper, which forwards only
        /// UpdateDownloaded calls.
        /// </summary>
        public void add_UpdateDownloaded(_IUpdateControllerEvents_UpdateDownloadedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_UpdateDownloadedDelegate = a;
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Uses the same removal rule, keyed on the downloaded delegate. A handler that is not
        /// found leaves the list and the connection unchanged.
        /// </summary>
        public void remove_UpdateDownloaded(_IUpdateControllerEvents_UpdateDownloadedEventHandler a)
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
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_UpdateDownloadedDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_UpdateDownloadedDelegate).Equals(((object) a))))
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
        /// Subscribes an applied-update handler; its helper forwards only UpdateApplied calls.
        /// </summary>
        public void add_UpdateApplied(_IUpdateControllerEvents_UpdateAppliedEventHandler a)
        {
            bool tookLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tookLock);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IUpdateControllerEvents_SinkHelper sinkHelper;
                sinkHelper = new _IUpdateControllerEvents_SinkHelper();
                int iCookie;
                iCookie = 0;
                m_ConnectionPoint.Advise(((_IUpdateControllerEvents) sinkHelper), out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_UpdateAppliedDelegate = a;
                m_aEventSinkHelpers.Add(((_IUpdateControllerEvents_SinkHelper) sinkHelper));
            }
            finally
            {
                if (tookLock)
                    System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Uses the same removal rule, keyed on the applied delegate.
        /// </summary>
        public void remove_UpdateApplied(_IUpdateControllerEvents_UpdateAppliedEventHandler a)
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
                        _IUpdateControllerEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_IUpdateControllerEvents_SinkHelper) m_aEventSinkHelpers[iIdx]);
                        if (((sinkHelper.m_UpdateAppliedDelegate == null) == false))
                        {
                            if (System.Convert.ToBoolean(((object)sinkHelper.m_UpdateAppliedDelegate).Equals(((object) a))))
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
        /// Stores only a weak reference. The cast makes an argument that is not a connection-point
        /// container fail at construction.
        /// </summary>
        public _IUpdateControllerEvents_EventProvider(object a)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer) a));
            return;
        }
        /// <summary>
        /// Calls ReleaseSinks, then tells the garbage collector not to run this object's finalizer.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Sink for the second update event interface, with two delegate slots. Like the other helpers,
    /// it forwards each call only to its own delegate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IUpdateControllerEventsV2_SinkHelper : _IUpdateControllerEventsV2
    {
        /// <summary>
        /// The two delegate fields are independent, so a helper with only one of them set ignores
        /// calls for the other event.
        /// </summary>
        public _IUpdateControllerEventsV2_ShutdownUIEventHandler m_ShutdownUIDelegate;
        public _IUpdateControllerEventsV2_RestartUIEventHandler m_RestartUIDelegate;
        /// <summary>
        /// Cookie from Advise; it stays 0 until a caller sets it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Takes no arguments and forwards the call to the shutdown handler if one is set.
        /// </summary>
        public void ShutdownUI()
        {
            if (m_ShutdownUIDelegate != null)
            {
                m_ShutdownUIDelegate();
                return;
            }
            return;
        }
        /// <summary>
        /// Forwards the unsigned value a unchanged to the restart handler when that handler is set.
        /// </summary>
        public void RestartUI(uint a)
        {
            if (m_RestartUIDelegate != null)
            {
                m_RestartUIDelegate(a);
                return;
            }
            return;
        }
        /// <summary>
        /// Internal constructor that leaves the cookie at 0 and both delegates null until a caller
        /// fills them in.
        /// </summary>
        internal _IUpdateControllerEventsV2_SinkHelper()
        {
            m_dwCookie = 0;
            m_ShutdownUIDelegate = null;
            m_RestartUIDelegate = null;
            return;
        }
    }
}
