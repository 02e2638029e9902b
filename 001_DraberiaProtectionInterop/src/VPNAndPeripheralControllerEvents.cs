/*
 * Connects COM connection-point events to .NET delegates for three event interfaces. Each event
 * provider holds only a weak reference to the COM connection-point container. On the first
 * subscription it looks up the connection point by interface id. Each added handler gets its own
 * sink helper, which is registered with the connection point; the returned cookie is kept so the
 * helper can be unregistered later. Removing a handler unregisters its helper. When the last
 * helper goes, the provider releases the connection point, and a later subscription looks it up
 * again. Add and remove lock on the provider instance, so subscriptions to one provider are
 * serialized.
 */
using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IVPNControllerEventsV2_SinkHelper
	{
		/// <summary>
		/// Called through the connection point. It forwards the call only when this helper was
		/// created for this event. A helper carries just one handler, so the other callback on the
		/// same helper does nothing.
		/// </summary>
		public void FirewallNotificationsSettingChangedCallback(bool enabled)
		{
			if (m_FirewallNotificationsSettingChangedCallbackDelegate != null)
			{
				m_FirewallNotificationsSettingChangedCallbackDelegate(enabled);
			}
		}

		public void FirewallNotificationsCallback(string notification)
		{
			if (m_FirewallNotificationsCallbackDelegate != null)
			{
				m_FirewallNotificationsCallbackDelegate(notification);
			}
		}

		/// <summary>
		/// The cookie stays 0 until an add method registers the helper and stores the value
		/// returned by Advise.
		/// </summary>
		internal _IVPNControllerEventsV2_SinkHelper()
		{
			m_dwCookie = 0;
			m_FirewallNotificationsSettingChangedCallbackDelegate = null;
			m_FirewallNotificationsCallbackDelegate = null;
		}
	}
	internal sealed partial class _IVPNControllerEventsV2_EventProvider : IDisposable
	{
		/// <summary>
		/// Runs lazily from the add methods, under the provider lock. The container must still be
		/// alive: the weak reference does not keep it so, and a collected container leaves Target
		/// null. The byte array is the id of the event interface to look up.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			byte[] iidBytes = new byte[16]
			{
				237, 91, 118, 172, 67, 123, 120, 74, 153, 88,
				17, 227, 97, 46, 75, 47
			};
			System.Guid iid = new System.Guid(iidBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)connectionPoint;
			// A new, empty list is paired with each fresh connection point. Remove treats a null
			// list as meaning nothing is subscribed.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Init runs again after the last handler was removed, because removal cleared the
		/// connection point.
		/// </summary>
		public void add_FirewallNotificationsSettingChangedCallback(_IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IVPNControllerEventsV2_SinkHelper sinkHelper = new _IVPNControllerEventsV2_SinkHelper();
				int cookie = 0;
				// Advise registers the helper with the COM source and returns the cookie that
				// Unadvise needs later.
				m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_FirewallNotificationsSettingChangedCallbackDelegate = handler;
				// Subscribing the same handler twice adds two helpers, so the source calls it
				// twice per event.
				m_aEventSinkHelpers.Add((object)sinkHelper);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		/// <summary>
		/// Removes only the first helper whose delegate equals the handler. Helpers for the other
		/// event have a null delegate for this event, so the null check skips them.
		/// </summary>
		public void remove_FirewallNotificationsSettingChangedCallback(_IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_IVPNControllerEventsV2_SinkHelper sinkHelper = (_IVPNControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];
							// Delegate equality compares target and method. A new delegate built
							// from the same method on the same object therefore still matches.
							if (sinkHelper.m_FirewallNotificationsSettingChangedCallbackDelegate != null && sinkHelper.m_FirewallNotificationsSettingChangedCallbackDelegate.Equals((object)handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// The count was taken before RemoveAt, so 1 means the helper just
								// removed was the only one. Example: handler A is added twice,
								// giving count 2. The first remove leaves the connection point in
								// place; the second sees count 1 and releases it.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
									m_ConnectionPoint = null;
									// Both fields are cleared together, which returns the provider
									// to its state before any subscription.
									m_aEventSinkHelpers = null;
								}
								break;
							}
							// When no helper matches, the loop ends after count steps and nothing
							// changes.
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		public void add_FirewallNotificationsCallback(_IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IVPNControllerEventsV2_SinkHelper sinkHelper = new _IVPNControllerEventsV2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_FirewallNotificationsCallbackDelegate = handler;
				m_aEventSinkHelpers.Add((object)sinkHelper);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		public void remove_FirewallNotificationsCallback(_IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_IVPNControllerEventsV2_SinkHelper sinkHelper = (_IVPNControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_FirewallNotificationsCallbackDelegate != null && sinkHelper.m_FirewallNotificationsCallbackDelegate.Equals((object)handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		public _IVPNControllerEventsV2_EventProvider(object connectionPointContainer)
		{
			// Passing false to WeakReference gives a short weak reference, one that does not track
			// resurrection. The cast makes a container that lacks IConnectionPointContainer fail
			// here, at construction, rather than on first subscribe.
			m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// ReleaseSinks does the cleanup. Suppressing finalization afterwards stops the finalizer
		/// from releasing the sinks a second time.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			System.GC.SuppressFinalize((object)this);
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed partial class _IVPNControllerEventsV3_SinkHelper
	{
		/// <summary>
		/// The string is passed by reference, so a handler can replace the value that goes back to
		/// the COM caller.
		/// </summary>
		public void BandwidthChangedCallback(ref string bandwidth)
		{
			if (m_BandwidthChangedCallbackDelegate != null)
			{
				m_BandwidthChangedCallbackDelegate(ref bandwidth);
			}
		}

		/// <summary>
		/// Like the other helpers, this one holds one delegate and the cookie from its own Advise
		/// call.
		/// </summary>
		internal _IVPNControllerEventsV3_SinkHelper()
		{
			m_dwCookie = 0;
			m_BandwidthChangedCallbackDelegate = null;
		}
	}
	internal sealed partial class _IVPNControllerEventsV3_EventProvider : IDisposable
	{
		/// <summary>
		/// Same lookup as the other providers, using this interface's id. The same weak-reference
		/// liveness requirement applies.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			byte[] iidBytes = new byte[16]
			{
				81, 78, 134, 68, 60, 182, 194, 73, 137, 207,
				202, 143, 95, 21, 86, 77
			};
			System.Guid iid = new System.Guid(iidBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Uses the same lazy Init and one-helper-per-handler registration as the firewall events.
		/// </summary>
		public void add_BandwidthChangedCallback(_IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IVPNControllerEventsV3_SinkHelper sinkHelper = new _IVPNControllerEventsV3_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_BandwidthChangedCallbackDelegate = handler;
				m_aEventSinkHelpers.Add((object)sinkHelper);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		/// <summary>
		/// Same first-match removal as the firewall events. The connection point is released once
		/// the last bandwidth helper is gone.
		/// </summary>
		public void remove_BandwidthChangedCallback(_IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_IVPNControllerEventsV3_SinkHelper sinkHelper = (_IVPNControllerEventsV3_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_BandwidthChangedCallbackDelegate != null && sinkHelper.m_BandwidthChangedCallbackDelegate.Equals((object)handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
				return;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit((object)this);
				}
			}
		}

		public _IVPNControllerEventsV3_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		public void Dispose()
		{
			ReleaseSinks();
			System.GC.SuppressFinalize((object)this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IPeripheralControllerEvents_SinkHelper
	{
		/// <summary>
		/// This helper declares no callbacks here. It carries only the cookie that Advise returns.
		/// </summary>
		internal _IPeripheralControllerEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
	internal sealed partial class _IPeripheralControllerEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Same lazy connection-point lookup as the VPN providers, using the peripheral event
		/// interface's id.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			byte[] iidBytes = new byte[16]
			{
				57, 54, 90, 213, 247, 36, 173, 75, 165, 101,
				228, 11, 117, 67, 3, 113
			};
			System.Guid iid = new System.Guid(iidBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Stores only a short weak reference, so the provider does not keep the COM container
		/// alive.
		/// </summary>
		public _IPeripheralControllerEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// Releases any registered sinks through ReleaseSinks, then suppresses finalization so they
		/// are not released twice.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			System.GC.SuppressFinalize((object)this);
		}
	}
}
