/*
 * Exposes the ShutdownUI and RestartUI COM events as add and remove methods over one shared
 * connection point. The first add, or the first after a full teardown, runs Init to find the
 * connection point through a weakly held container. Each add advises a new sink helper whose only
 * non-null delegate is the handler given. A remove unadvises the first helper for that event with
 * an equal handler. The connection point is released only when the helper list, counted across
 * both events, held just that helper. Every one of these operations locks on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
	sealed internal partial class _IUpdateControllerEventsV2_EventProvider : _IUpdateControllerEventsV2_Event, IDisposable
	{
		/// <summary>
		/// A weak reference, so this provider does not keep the COM object alive. The object must
		/// still be alive when Init runs.
		/// </summary>
		WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds the sinks for both events in one list, so its count mixes ShutdownUI and RestartUI
		/// subscriptions.
		/// </summary>
		ArrayList m_aEventSinkHelpers;

		IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint cpFound = null;

			// IID of the outgoing interface that carries both events.
			Guid g = new Guid(new byte[] { 221, 1, 10, 98, 210, 22, 131, 74, 176, 44, 226, 155, 227, 139, 48, 41 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cpFound);
			m_ConnectionPoint = (IConnectionPoint)cpFound;

			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_ShutdownUI(_IUpdateControllerEventsV2_ShutdownUIEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				// Each sink receives both ShutdownUI and RestartUI from the source. Its other
				// delegate is null, so only this handler's event is forwarded.
				_IUpdateControllerEventsV2_SinkHelper eventSinkHelper = new _IUpdateControllerEventsV2_SinkHelper();
				int dwCookie = 0;

				// If Advise throws, the helper is never stored, and the connection point stays
				// initialised for later adds.
				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ShutdownUIDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		public void remove_ShutdownUI(_IUpdateControllerEventsV2_ShutdownUIEventHandler value)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_IUpdateControllerEventsV2_SinkHelper eventSinkHelper = (_IUpdateControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];

					// Helpers created by add_RestartUI have a null m_ShutdownUIDelegate and are
					// passed over.
					if (eventSinkHelper.m_ShutdownUIDelegate != null)
					{
						if (eventSinkHelper.m_ShutdownUIDelegate.Equals(value))
						{
                            m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							// The count covers both events. For example, one ShutdownUI and one
							// RestartUI handler give a count of 2, so removing the ShutdownUI
							// handler keeps the connection point for RestartUI. Removing that
							// handler later sees a count of 1 and releases the connection point.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
					index++;	
				}
			}
		}

		/// <summary>
		/// Same sequence as add_ShutdownUI, but the new helper carries only the restart delegate.
		/// </summary>
		public void add_RestartUI(_IUpdateControllerEventsV2_RestartUIEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IUpdateControllerEventsV2_SinkHelper eventSinkHelper = new _IUpdateControllerEventsV2_SinkHelper();
				int dwCookie = 0;

				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_RestartUIDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		/// <summary>
		/// Mirrors remove_ShutdownUI but matches on m_RestartUIDelegate. It changes nothing if
		/// value is null or not subscribed.
		/// </summary>
		public void remove_RestartUI(_IUpdateControllerEventsV2_RestartUIEventHandler value)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_IUpdateControllerEventsV2_SinkHelper eventSinkHelper = (_IUpdateControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];

					if (eventSinkHelper.m_RestartUIDelegate != null)
					{
						if (eventSinkHelper.m_RestartUIDelegate.Equals(value))
						{
                            // The helper leaves the list before its cookie is unadvised. The break
                            // that follows means the pre-removal count is not reused in the loop.
                            m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
					index++;	
				}
			}
		}

        /// <summary>
        /// Stores the container weakly and makes no COM call. The connection point is found later,
        /// by Init.
        /// </summary>
        public _IUpdateControllerEventsV2_EventProvider(Object obj)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)obj);
       }

	    /// <summary>
	    /// Calls ReleaseSinks, then GC.SuppressFinalize so that the runtime skips any finalizer for
	    /// this object.
	    /// </summary>
	    public void Dispose()
	    {
		    this.ReleaseSinks();
		    GC.SuppressFinalize(this);
        }
	}
}
