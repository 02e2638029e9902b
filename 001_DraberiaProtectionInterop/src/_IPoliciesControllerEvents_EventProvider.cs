/*
 * Connects .NET handlers to the ConfigOptionChanged COM event. The first add locates the
 * connection point on the container. Each add advises a fresh sink helper holding its handler and
 * keeps it in a list. Each remove unadvises the first helper whose delegate equals the handler;
 * emptying the list releases the connection point, and a later add reconnects. Both paths hold a
 * lock on this instance.
 */
namespace Draberia.Protection.Interop {

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class _IPoliciesControllerEvents_EventProvider : _IPoliciesControllerEvents_Event, IDisposable 
{
    #region Fields

    /// <summary>
    /// Held weakly; the container has to be alive when Init dereferences it.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;
    /// <summary>
    /// One helper per subscription; null whenever no connection is open.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    #endregion

    #region Constructor

    public _IPoliciesControllerEvents_EventProvider(object container)
    {
        m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Runs only when not connected, finding the connection point and resetting the list.
    /// </summary>
    private void Init()
    {
        Guid IID_DWebBrowserEvents2 = new Guid("CCEFCD43-B934-4168-AE51-6FE07D3D0624");
        IConnectionPoint tmp = null;
        ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref IID_DWebBrowserEvents2, out tmp);
        m_ConnectionPoint = (IConnectionPoint)(tmp);
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_ConfigOptionChanged(_IPoliciesControllerEvents_ConfigOptionChangedEventHandler _handler)
    {
        bool _bAdvised = false;
        try
        {
            // The ref flag is set only when the monitor is entered, so finally exits only a lock
            // actually taken.
            global::System.Threading.Monitor.Enter(this, ref _bAdvised);
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            _IPoliciesControllerEvents_SinkHelper _EventSinkHelper = new _IPoliciesControllerEvents_SinkHelper();
            _EventSinkHelper.m_dwCookie = 0;
            // Because the delegate is stored after Advise, an immediate callback finds it null and
            // is dropped; a failed Advise adds nothing.
            m_ConnectionPoint.Advise(_EventSinkHelper, out _EventSinkHelper.m_dwCookie);
            _EventSinkHelper.m_ConfigOptionChangedDelegate = _handler;
            m_aEventSinkHelpers.Add(_EventSinkHelper);
        }
        finally
        {
            if (_bAdvised) global::System.Threading.Monitor.Exit(this);
        }
    }

    public void remove_ConfigOptionChanged(_IPoliciesControllerEvents_ConfigOptionChangedEventHandler _handler)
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
                    _IPoliciesControllerEvents_SinkHelper _EventSinkHelper = (_IPoliciesControllerEvents_SinkHelper)m_aEventSinkHelpers[_index];
                    // Equality is by target and method; break limits each call to one removal, so
                    // duplicates need repeated removes.
                    if ((_EventSinkHelper.m_ConfigOptionChangedDelegate != null) && (_EventSinkHelper.m_ConfigOptionChangedDelegate.Equals(_handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(_index);
                        m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
                        // _count was read before RemoveAt; 1 means this was the last helper, so
                        // the connection point is released and both fields reset.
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

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        ReleaseSinks();
        // Keeps the finalizer from running once ReleaseSinks is done.
        global::System.GC.SuppressFinalize(this);
    }

    #endregion
} // _IPoliciesControllerEvents_EventProvider
}
