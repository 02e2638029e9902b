/*
 * Turns the two cloud-controller COM events into managed add and remove subscription methods. Each
 * add call finds the connection point the first time it is needed, through a container held by
 * weak reference, then advises a new sink helper that carries only that handler and stores it.
 * Each remove call finds the first helper holding an equal handler and unadvises it by its cookie.
 * When the list held only that one helper, the remove call also releases the connection point.
 * Both events share one helper list and one connection point, and every method that touches them
 * locks on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
	sealed internal partial class _ICloudControllerEvents_EventProvider : _ICloudControllerEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly so that this provider does not keep the COM object alive. Init needs the
		/// target to still be alive, because a collected target yields a null container.
		/// </summary>
		WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per add call, across both events. It is null before the first Init
		/// and again after the last helper is removed.
		/// </summary>
		ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Set and cleared together with the helper list. The add methods treat null here as the
		/// sign that Init must run.
		/// </summary>
		IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint cpFound = null;

			// Interface ID of the outgoing interface whose connection point is looked up.
			// FindConnectionPoint fails if the container exposes no connection point for it.
			Guid g = new Guid(new byte[] { 132, 129, 50, 102, 146, 101, 190, 70, 185, 80, 79, 218, 68, 23, 223, 46 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cpFound);
			m_ConnectionPoint = (IConnectionPoint)cpFound;

			// Init creates a fresh list each time, so after a full teardown the next subscription
			// starts empty.
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_EnumerationComplete(_ICloudControllerEvents_EnumerationCompleteEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				// Each handler gets its own sink, because the source calls every advised sink. Two
				// handlers therefore mean two Advise registrations.
				_ICloudControllerEvents_SinkHelper eventSinkHelper = new _ICloudControllerEvents_SinkHelper();
				int dwCookie = 0;

				// Advise runs before the helper is stored, so if it throws, nothing is added to
				// the list.
				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_EnumerationCompleteDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one subscription whose handler equals value. A handler added twice needs two
		/// remove calls, and an unknown or null value changes nothing.
		/// </summary>
		public void remove_EnumerationComplete(_ICloudControllerEvents_EnumerationCompleteEventHandler value)
		{
			lock(this)
			{
				// A null list means nothing is subscribed, so there is nothing to unadvise.
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_ICloudControllerEvents_SinkHelper eventSinkHelper = (_ICloudControllerEvents_SinkHelper)m_aEventSinkHelpers[index];

					// Helpers added for UpdateCtlrConfigChanged have this field set to null and
					// are skipped.
					if (eventSinkHelper.m_EnumerationCompleteDelegate != null)
					{
						// Delegate equality compares target and method. A new delegate that wraps
						// the same method on the same object therefore matches.
						if (eventSinkHelper.m_EnumerationCompleteDelegate.Equals(value))
						{
                            // The loop breaks right after this removal, so the count taken before
                            // RemoveAt is never read again.
                            m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

							// count was taken before RemoveAt, so 1 means the list is now empty.
							// For example, one EnumerationComplete handler plus one
							// UpdateCtlrConfigChanged handler give a count of 2, and removing
							// either keeps the connection point. Removing the remaining one then
							// sees 1 and releases the connection point, and the next add runs Init
							// again.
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
		/// Follows the same steps as add_EnumerationComplete, but the helper carries only the
		/// config-change delegate. It shares the list and the connection point with the other
		/// event.
		/// </summary>
		public void add_UpdateCtlrConfigChanged(_ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler value)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_ICloudControllerEvents_SinkHelper eventSinkHelper = new _ICloudControllerEvents_SinkHelper();
				int dwCookie = 0;

				m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_UpdateCtlrConfigChangedDelegate = value;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		public void remove_UpdateCtlrConfigChanged(_ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler value)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;

				while(index < count)
				{
					_ICloudControllerEvents_SinkHelper eventSinkHelper = (_ICloudControllerEvents_SinkHelper)m_aEventSinkHelpers[index];

					if (eventSinkHelper.m_UpdateCtlrConfigChangedDelegate != null)
					{
						// A match here unadvises only this helper's cookie. Helpers for the other
						// event stay registered.
						if (eventSinkHelper.m_UpdateCtlrConfigChangedDelegate.Equals(value))
						{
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
        /// The cast makes an argument that is not a container fail here, at construction. No COM
        /// call happens until the first add.
        /// </summary>
        public _ICloudControllerEvents_EventProvider(Object obj)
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
