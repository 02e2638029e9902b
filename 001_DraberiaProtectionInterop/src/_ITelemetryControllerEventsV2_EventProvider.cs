/*
 * Exposes the single DomainComputersCountResponse COM event as add and remove methods that manage
 * connection-point sinks. The connection point is found on the first add through a weakly held
 * container, and each handler gets its own advised sink helper. Removing the last helper unadvises
 * it, releases the connection point and resets the state, so a later add starts over. All state
 * changes happen under a lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
	sealed internal partial class _ITelemetryControllerEventsV2_EventProvider : _ITelemetryControllerEventsV2_Event, IDisposable
	{
		WeakReference m_wkConnectionPointContainer;

		ArrayList m_aEventSinkHelpers;

		IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint cpFound = null;

			// IID of the outgoing interface whose connection point this provider advises on.
			Guid g = new Guid(new byte[] { 156, 233, 230, 209, 40, 151, 68, 66, 149, 112, 33, 91, 64, 13, 34, 109 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cpFound);
			m_ConnectionPoint = (IConnectionPoint)cpFound;

			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adding the same handler twice advises two sinks, so that handler then runs twice per
		/// event.
		/// </summary>
		public void add_DomainComputersCountResponse(_ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_ITelemetryControllerEventsV2_SinkHelper eventSinkHelper = new _ITelemetryControllerEventsV2_SinkHelper();
				int dwCookie = 0;

				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_DomainComputersCountResponseDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		public void remove_DomainComputersCountResponse(_ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler value)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_ITelemetryControllerEventsV2_SinkHelper eventSinkHelper = (_ITelemetryControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];

					if (eventSinkHelper.m_DomainComputersCountResponseDelegate != null)
					{
						// Equals matches on target and method, so the first of several equal
						// registrations is the one removed.
						if (eventSinkHelper.m_DomainComputersCountResponseDelegate.Equals(value))
						{
                            m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							// With only one event here, count 1 means this was the only
							// subscription. For example, handlers A and B give a count of 2, so
							// removing A keeps the connection point, and removing B afterwards
							// releases it.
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
        /// Only stores a weak reference. The container is first queried in Init.
        /// </summary>
        public _ITelemetryControllerEventsV2_EventProvider(Object obj)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)obj);
       }

	    /// <summary>
	    /// Runs ReleaseSinks and then suppresses finalization for this object.
	    /// </summary>
	    public void Dispose()
	    {
		    this.ReleaseSinks();
		    GC.SuppressFinalize(this);
        }
	}
}
