/*
 * Maps the TelemetryConfigChanged COM event onto add and remove methods. An add finds the
 * connection point if none is held, advises a new sink helper carrying the handler, and keeps the
 * helper with its cookie in a list. A remove unadvises the first helper whose handler equals the
 * one given. If the list held only that helper, the remove also releases the connection point so
 * the next add reconnects. Each of these operations runs under a lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
	sealed internal partial class _ITelemetryControllerEvents_EventProvider : _ITelemetryControllerEvents_Event, IDisposable
	{
		WeakReference m_wkConnectionPointContainer;

		ArrayList m_aEventSinkHelpers;

		IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint cpFound = null;

			// Interface ID used to ask the container for the matching connection point.
			Guid g = new Guid(new byte[] { 236, 15, 63, 30, 64, 62, 55, 65, 140, 125, 9, 10, 250, 155, 108, 94 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cpFound);
			m_ConnectionPoint = (IConnectionPoint)cpFound;

			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The handler is attached only after Advise succeeds and returns a cookie.
		/// </summary>
		public void add_TelemetryConfigChanged(_ITelemetryControllerEvents_TelemetryConfigChangedEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_ITelemetryControllerEvents_SinkHelper eventSinkHelper = new _ITelemetryControllerEvents_SinkHelper();
				int dwCookie = 0;

				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_TelemetryConfigChangedDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		public void remove_TelemetryConfigChanged(_ITelemetryControllerEvents_TelemetryConfigChangedEventHandler value)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_ITelemetryControllerEvents_SinkHelper eventSinkHelper = (_ITelemetryControllerEvents_SinkHelper)m_aEventSinkHelpers[index];

					if (eventSinkHelper.m_TelemetryConfigChangedDelegate != null)
					{
						// Only the first equal handler is removed, and the loop stops there.
						if (eventSinkHelper.m_TelemetryConfigChangedDelegate.Equals(value))
						{
                            m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							// For example, with three handlers the count is 3, so removing one
							// leaves the connection point in place. Only the removal that starts
							// from a count of 1 releases it.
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
        /// The argument must implement IConnectionPointContainer, or the cast throws. It is held
        /// only through a weak reference.
        /// </summary>
        public _ITelemetryControllerEvents_EventProvider(Object obj)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)obj);
       }

	    /// <summary>
	    /// Runs ReleaseSinks, then suppresses finalization.
	    /// </summary>
	    public void Dispose()
	    {
		    this.ReleaseSinks();
		    GC.SuppressFinalize(this);
        }
	}
}
