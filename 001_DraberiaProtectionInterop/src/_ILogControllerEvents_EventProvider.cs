/*
 * Connects .NET handlers for the MaxLogLevelChanged and LogFilePathChanged COM events through one
 * connection point, found lazily on the container. Each add, whichever event it is for, creates
 * its own sink helper with only that event's delegate set, advises it and appends it to one shared
 * list. Each remove scans that list for a helper whose delegate for the same event equals the
 * handler. Because the list is shared, the connection point is released only when the last helper
 * of either event goes. All changes happen under a lock on this instance.
 */
namespace Draberia.Protection.Interop {

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class _ILogControllerEvents_EventProvider : _ILogControllerEvents_Event, IDisposable 
{
    #region Fields

    /// <summary>
    /// Weak, so this provider doesn't extend the container's lifetime; the container must still be
    /// alive when Init runs.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;
    /// <summary>
    /// Holds the helpers for both events mixed in add order; null before the first add and after
    /// the last remove.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Shared by both events; null until the first add of either event.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    #endregion

    #region Constructor

    public _ILogControllerEvents_EventProvider(object container)
    {
        m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Runs only while m_ConnectionPoint is null: looks up the event interface's connection point
    /// and starts an empty helper list.
    /// </summary>
    private void Init()
    {
        Guid IID_DWebBrowserEvents2 = new Guid("B3B24818-1CC9-4825-96A9-1DB596E079C8");
        IConnectionPoint tmp = null;
        ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref IID_DWebBrowserEvents2, out tmp);
        m_ConnectionPoint = (IConnectionPoint)(tmp);
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_MaxLogLevelChanged(_ILogControllerEvents_MaxLogLevelChangedEventHandler _handler)
    {
        bool _bAdvised = false;
        try
        {
            // _bAdvised records whether the lock was taken, so finally releases only a lock this
            // call holds.
            global::System.Threading.Monitor.Enter(this, ref _bAdvised);
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            _ILogControllerEvents_SinkHelper _EventSinkHelper = new _ILogControllerEvents_SinkHelper();
            _EventSinkHelper.m_dwCookie = 0;
            // The cookie identifies this advise for the later Unadvise; the delegate is set
            // afterwards, so an early callback is ignored by the helper.
            m_ConnectionPoint.Advise(_EventSinkHelper, out _EventSinkHelper.m_dwCookie);
            _EventSinkHelper.m_MaxLogLevelChangedDelegate = _handler;
            m_aEventSinkHelpers.Add(_EventSinkHelper);
        }
        finally
        {
            if (_bAdvised) global::System.Threading.Monitor.Exit(this);
        }
    }

    public void remove_MaxLogLevelChanged(_ILogControllerEvents_MaxLogLevelChangedEventHandler _handler)
    {
        bool _bAdvised = false;
        try
        {
            global::System.Threading.Monitor.Enter(this, ref _bAdvised);
            if (m_aEventSinkHelpers != null)
            {
                int _count = m_aEventSinkHelpers.Count;
                for (int _index = 0; _index < _count; _index++)
                {
                    _ILogControllerEvents_SinkHelper _EventSinkHelper = (_ILogControllerEvents_SinkHelper)m_aEventSinkHelpers[_index];
                    // Helpers added for LogFilePathChanged have a null delegate here and are
                    // skipped, so this remove can't unadvise a handler of the other event.
                    if ((_EventSinkHelper.m_MaxLogLevelChangedDelegate != null) && (_EventSinkHelper.m_MaxLogLevelChangedDelegate.Equals(_handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(_index);
                        m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
                        // _count was read before RemoveAt and counts helpers of both events: with
                        // one MaxLogLevelChanged and one LogFilePathChanged handler, removing
                        // either one leaves the connection point in place.
                        if (_count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        finally
        {
            if (_bAdvised) global::System.Threading.Monitor.Exit(this);
        }
    }

    public void add_LogFilePathChanged(_ILogControllerEvents_LogFilePathChangedEventHandler _handler)
    {
        bool _bAdvised = false;
        try
        {
            global::System.Threading.Monitor.Enter(this, ref _bAdvised);
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            _ILogControllerEvents_SinkHelper _EventSinkHelper = new _ILogControllerEvents_SinkHelper();
            _EventSinkHelper.m_dwCookie = 0;
            // Each helper is advised on its own, so calls for both events can reach it; it reacts
            // only to LogFilePathChanged because its other delegate stays null.
            m_ConnectionPoint.Advise(_EventSinkHelper, out _EventSinkHelper.m_dwCookie);
            _EventSinkHelper.m_LogFilePathChangedDelegate = _handler;
            m_aEventSinkHelpers.Add(_EventSinkHelper);
        }
        finally
        {
            if (_bAdvised) global::System.Threading.Monitor.Exit(this);
        }
    }

    public void remove_LogFilePathChanged(_ILogControllerEvents_LogFilePathChangedEventHandler _handler)
    {
        bool _bAdvised = false;
        try
        {
            global::System.Threading.Monitor.Enter(this, ref _bAdvised);
            if (m_aEventSinkHelpers != null)
            {
                int _count = m_aEventSinkHelpers.Count;
                for (int _index = 0; _index < _count; _index++)
                {
                    _ILogControllerEvents_SinkHelper _EventSinkHelper = (_ILogControllerEvents_SinkHelper)m_aEventSinkHelpers[_index];
                    // Equality is on target and method, and only the first match is removed, so a
                    // handler added twice must be removed twice.
                    if ((_EventSinkHelper.m_LogFilePathChangedDelegate != null) && (_EventSinkHelper.m_LogFilePathChangedDelegate.Equals(_handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(_index);
                        m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
                        if (_count == 1)
                        {
                            // Releasing and nulling both fields makes the next add of either event
                            // run Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        finally
        {
            if (_bAdvised) global::System.Threading.Monitor.Exit(this);
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        ReleaseSinks();
        // Keeps the finalizer, if any, from running once ReleaseSinks has cleaned up.
        global::System.GC.SuppressFinalize(this);
    }

    #endregion
} // _ILogControllerEvents_EventProvider
}
