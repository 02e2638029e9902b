/*
 * Connects COM connection-point events to .NET delegates for several event interfaces of one
 * controller object. Each event provider keeps only a weak reference to the object's connection
 * point container. On the first add_ call, a provider looks up the connection point for a fixed
 * interface ID and starts a list of sink helpers. Each add_ call creates one sink helper,
 * registers it with Advise and stores the returned cookie with the delegate. Each remove_ call
 * finds the first matching helper, calls Unadvise with its cookie and, when the list held only
 * that helper, releases the connection point so the next add_ starts over. Sink helpers receive
 * the COM callbacks and forward them to their delegate when one is set.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;
namespace Draberia.Protection.Interop
{
	internal sealed partial class _IAEControllerEvents_EventProvider : global::System.IDisposable
	{
		/// <summary>
		/// Any add_ method calls this, under the provider's lock, whenever no connection point is
		/// held. The container must still be alive: if the weak reference has been cleared, Target
		/// is null and the FindConnectionPoint call throws a NullReferenceException. If
		/// FindConnectionPoint itself fails, it throws before either field is assigned, so the next
		/// add_ tries the lookup again.
		/// </summary>
		private void Init()
		{
			ComTypes.IConnectionPoint connectionPoint = (ComTypes.IConnectionPoint)null;
			byte[] numArray1 = new byte[16] { (byte) 52, (byte) 77, (byte) 233, (byte) 92, (byte) 228, (byte) 161, (byte) 168, (byte) 79, (byte) 190, (byte) 220, (byte) 106, (byte) 50, (byte) 104, (byte) 59, (byte) 133, (byte) 245 };
			// The 16 bytes form the ID of the outgoing event interface in Guid byte order, and the
			// container returns the connection point that serves that interface.
			global::System.Guid guid = new global::System.Guid(numArray1);
			((ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = (ComTypes.IConnectionPoint)connectionPoint;
			// A fresh list replaces any earlier one. It holds helpers for every event kind of this
			// provider, so its count covers all subscriptions that share the one connection point.
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Gives each handler its own COM subscription. Adding the same delegate twice creates two
		/// helpers with two Advise cookies, and each of them is called.
		/// </summary>
		public void add_StateChanged(_IAEControllerEvents_StateChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				// Locking on the provider itself serializes all add and remove calls, so lazy
				// setup and the helper list never change concurrently. lockTaken lets the finally
				// block release only a lock that was actually acquired.
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				// A null connection point means either that this is the first subscription or that
				// the last one was removed; in both cases Init rebuilds the connection point and
				// the list.
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise hands the helper to the COM source and returns the cookie that Unadvise
				// needs later. If Advise throws, the helper never reaches the list, so nothing is
				// left to undo.
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_StateChangedDelegate = handler;
				// Keeping the helper in the list keeps it reachable from .NET and lets remove_
				// find its cookie later.
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Undoes one earlier add_StateChanged registration. Nothing happens when no subscription
		/// exists or no helper holds an equal delegate. If the same handler was added twice, one
		/// call removes only the first match in list order.
		/// </summary>
		public void remove_StateChanged(_IAEControllerEvents_StateChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				// A null list means Init never ran or the last subscription was already removed.
				if (this.m_aEventSinkHelpers == null)
					return;
				// The count is read before any removal and is used below to decide whether this
				// removal empties the list.
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					// Helpers registered for other event kinds leave this field null and are
					// skipped. Delegate equality compares target and method, so a new delegate
					// built from the same instance method matches the one that was added.
					if (eventSinkHelper.m_StateChangedDelegate != null && (!eventSinkHelper.m_StateChangedDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						// The helper leaves the list before Unadvise runs. If Unadvise throws, the
						// helper is already gone from the list, and the finally block still
						// releases the lock.
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						// A count of 1 means this helper was the only one of any kind. Example:
						// with the list [StateChanged A, OptionChanged B], removing A sees count 2
						// and keeps the connection point, then removing B sees count 1 and
						// releases it.
						if (count <= 1)
						{
							// Releasing the wrapper and clearing both fields makes the next add_
							// call run Init again with a fresh lookup.
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					// No match at this index, so the scan continues until all count entries have
					// been checked.
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Follows the same registration path as add_StateChanged, but only the OptionChanged field
		/// of the new helper is set, which is the field remove_OptionChanged later matches on.
		/// </summary>
		public void add_OptionChanged(_IAEControllerEvents_OptionChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				// Each call gets its own cookie, even when another helper on the same connection
				// point already serves a different event kind.
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_OptionChangedDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Matches only helpers whose OptionChanged field equals the handler. Removing a match
		/// releases the connection point only if that helper was the last one of any kind in the
		/// shared list.
		/// </summary>
		public void remove_OptionChanged(_IAEControllerEvents_OptionChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_OptionChangedDelegate != null && (!eventSinkHelper.m_OptionChangedDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						// count is the size of the shared list before removal, not the number of
						// OptionChanged subscriptions.
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers an AppInjectedNotification handler through its own helper and cookie on the
		/// shared connection point, creating that connection point first if none is held.
		/// </summary>
		public void add_AppInjectedNotification(_IAEControllerEvents_AppInjectedNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				// Every other delegate field of this helper stays null, so remove_ calls for other
				// event kinds never match it.
				eventSinkHelper.m_AppInjectedNotificationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first helper whose AppInjectedNotification delegate equals the handler; an
		/// unknown handler leaves everything unchanged.
		/// </summary>
		public void remove_AppInjectedNotification(_IAEControllerEvents_AppInjectedNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_AppInjectedNotificationDelegate != null && (!eventSinkHelper.m_AppInjectedNotificationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							// Reached only when the shared list held this single helper, so no
							// other event kind loses its subscription.
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers an ExploitBlockNotification handler, running Init first when no connection
		/// point is held.
		/// </summary>
		public void add_ExploitBlockNotification(_IAEControllerEvents_ExploitBlockNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ExploitBlockNotificationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first helper whose ExploitBlockNotification delegate equals the handler and
		/// unadvises its cookie. The connection point stays held while other helpers remain.
		/// </summary>
		public void remove_ExploitBlockNotification(_IAEControllerEvents_ExploitBlockNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ExploitBlockNotificationDelegate != null && (!eventSinkHelper.m_ExploitBlockNotificationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers an ExclusionNotification handler on the shared connection point with a new
		/// helper and cookie.
		/// </summary>
		public void add_ExclusionNotification(_IAEControllerEvents_ExclusionNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ExclusionNotificationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first ExclusionNotification helper equal to the handler. A null or empty
		/// list returns before any COM call.
		/// </summary>
		public void remove_ExclusionNotification(_IAEControllerEvents_ExclusionNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ExclusionNotificationDelegate != null && (!eventSinkHelper.m_ExclusionNotificationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers an ExploitListNotification handler; a repeated add of the same delegate
		/// produces a second, independent subscription.
		/// </summary>
		public void add_ExploitListNotification(_IAEControllerEvents_ExploitListNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ExploitListNotificationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes one ExploitListNotification subscription per call, so a handler added twice
		/// needs two remove calls.
		/// </summary>
		public void remove_ExploitListNotification(_IAEControllerEvents_ExploitListNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ExploitListNotificationDelegate != null && (!eventSinkHelper.m_ExploitListNotificationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers a ProtectedAppNotification handler, with the same locking, lazy Init and
		/// Advise order as the other add_ methods.
		/// </summary>
		public void add_ProtectedAppNotification(_IAEControllerEvents_ProtectedAppNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ProtectedAppNotificationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first ProtectedAppNotification helper equal to the handler and unadvises it.
		/// Removing the last helper of any kind releases the connection point.
		/// </summary>
		public void remove_ProtectedAppNotification(_IAEControllerEvents_ProtectedAppNotificationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ProtectedAppNotificationDelegate != null && (!eventSinkHelper.m_ProtectedAppNotificationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers a BlockCountNofitication handler under the event name exactly as it is
		/// spelled.
		/// </summary>
		public void add_BlockCountNofitication(_IAEControllerEvents_BlockCountNofiticationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_BlockCountNofiticationDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first BlockCountNofitication helper equal to the handler, releasing the
		/// connection point only when the list held just that one helper.
		/// </summary>
		public void remove_BlockCountNofitication(_IAEControllerEvents_BlockCountNofiticationEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_BlockCountNofiticationDelegate != null && (!eventSinkHelper.m_BlockCountNofiticationDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Registers a DoCollectBrowserCacheFiles handler through its own helper and cookie.
		/// </summary>
		public void add_DoCollectBrowserCacheFiles(_IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEvents_SinkHelper eventSinkHelper = new _IAEControllerEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_DoCollectBrowserCacheFilesDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first DoCollectBrowserCacheFiles helper equal to the handler. This is the
		/// last event kind of this provider, and its teardown rule matches the others.
		/// </summary>
		public void remove_DoCollectBrowserCacheFiles(_IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEvents_SinkHelper eventSinkHelper = (_IAEControllerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_DoCollectBrowserCacheFilesDelegate != null && (!eventSinkHelper.m_DoCollectBrowserCacheFilesDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when the container does not implement
		/// IConnectionPointContainer, so a wrong object fails here and not at the first
		/// subscription. The short weak reference does not keep the COM object alive, and Init
		/// depends on it still being reachable.
		/// </summary>
		public _IAEControllerEvents_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new global::System.WeakReference((object)(ComTypes.IConnectionPointContainer)container, false);
		}

		public void Dispose()
		{
			// Object.Finalize is invoked through reflection, which dispatches to this object's own
			// finalizer. SuppressFinalize then keeps the collector from running it a second time.
			typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke((object)this, null);
			global::System.GC.SuppressFinalize((object)this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IAEControllerEventsV2_SinkHelper
	{
		/// <summary>
		/// The COM source calls this when it raises StatusChanged. With no delegate set, the call
		/// is ignored, so a callback that arrives after Advise but before add_StatusChanged stores
		/// the delegate is dropped.
		/// </summary>
		public void StatusChanged(int Status)
		{
			if (this.m_StatusChangedDelegate == null)
				return;
			this.m_StatusChangedDelegate(Status);
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot create helpers. The cookie stays 0 until
		/// the provider stores the value that Advise returns.
		/// </summary>
		internal _IAEControllerEventsV2_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_StatusChangedDelegate = (_IAEControllerEventsV2_StatusChangedEventHandler)null;
		}
	}

	internal sealed partial class _IAEControllerEventsV2_EventProvider : global::System.IDisposable
	{
		/// <summary>
		/// Does the same lookup as the first provider's Init but uses a different interface ID, so
		/// this provider has its own connection point and helper list, independent of the other
		/// providers.
		/// </summary>
		private void Init()
		{
			ComTypes.IConnectionPoint connectionPoint = (ComTypes.IConnectionPoint)null;
			byte[] numArray1 = new byte[16] { (byte) 59, (byte) 143, (byte) 90, (byte) 153, (byte) 95, (byte) 107, (byte) 115, (byte) 71, (byte) 137, (byte) 138, (byte) 134, (byte) 45, (byte) 80, (byte) 20, (byte) 43, (byte) 76 };
			global::System.Guid guid = new global::System.Guid(numArray1);
			((ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = (ComTypes.IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Registers a StatusChanged handler. Because this provider has one event kind, every
		/// helper in its list belongs to StatusChanged.
		/// </summary>
		public void add_StatusChanged(_IAEControllerEventsV2_StatusChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEventsV2_SinkHelper eventSinkHelper = new _IAEControllerEventsV2_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_StatusChangedDelegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first helper whose delegate equals the handler. Because every helper here is
		/// a StatusChanged helper, count 1 means the last subscription is going and the connection
		/// point is released.
		/// </summary>
		public void remove_StatusChanged(_IAEControllerEventsV2_StatusChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEventsV2_SinkHelper eventSinkHelper = (_IAEControllerEventsV2_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_StatusChangedDelegate != null && (!eventSinkHelper.m_StatusChangedDelegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Same construction as the first provider: the cast checks the interface, and the weak
		/// reference does not keep the container alive.
		/// </summary>
		public _IAEControllerEventsV2_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new global::System.WeakReference((object)(ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Runs the object's finalizer through reflection and then suppresses finalization, as the
		/// first provider's Dispose does.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke((object)this, null);
			global::System.GC.SuppressFinalize((object)this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IAEControllerEventsV3_SinkHelper
	{
		/// <summary>
		/// Passes all six strings to the delegate unchanged and in the same order; a callback with
		/// no delegate set is ignored.
		/// </summary>
		public void ExploitBlockNotificationV2(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine)
		{
			if (this.m_ExploitBlockNotificationV2Delegate == null)
				return;
			this.m_ExploitBlockNotificationV2Delegate(bstrGuid, bstrCategory, bstrSubcategory, bstrAppPath, bstrModPath, bstrCommandLine);
		}

		/// <summary>
		/// The new helper has cookie 0 and no delegate until add_ExploitBlockNotificationV2 fills
		/// both.
		/// </summary>
		internal _IAEControllerEventsV3_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ExploitBlockNotificationV2Delegate = (_IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler)null;
		}
	}

	internal sealed partial class _IAEControllerEventsV3_EventProvider : global::System.IDisposable
	{
		/// <summary>
		/// Looks up this provider's own connection point by its own interface ID and starts an
		/// empty helper list.
		/// </summary>
		private void Init()
		{
			ComTypes.IConnectionPoint connectionPoint = (ComTypes.IConnectionPoint)null;
			byte[] numArray1 = new byte[16] { (byte) 115, (byte) 11, (byte) 186, (byte) 225, (byte) 189, (byte) 20, (byte) 157, (byte) 76, (byte) 152, (byte) 202, (byte) 153, (byte) 53, (byte) 91, (byte) 212, (byte) 235, (byte) 36 };
			global::System.Guid guid = new global::System.Guid(numArray1);
			((ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = (ComTypes.IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Registers an ExploitBlockNotificationV2 handler under the provider lock, initializing
		/// the connection point when none is held.
		/// </summary>
		public void add_ExploitBlockNotificationV2(_IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEventsV3_SinkHelper eventSinkHelper = new _IAEControllerEventsV3_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ExploitBlockNotificationV2Delegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes the first helper whose delegate equals the handler. With one event kind here,
		/// removing the only helper releases the connection point.
		/// </summary>
		public void remove_ExploitBlockNotificationV2(_IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEventsV3_SinkHelper eventSinkHelper = (_IAEControllerEventsV3_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ExploitBlockNotificationV2Delegate != null && (!eventSinkHelper.m_ExploitBlockNotificationV2Delegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Keeps only a weak reference to the container; the cast rejects objects that lack the
		/// connection point container interface.
		/// </summary>
		public _IAEControllerEventsV3_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new global::System.WeakReference((object)(ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Runs the finalizer through reflection, then tells the collector not to run it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke((object)this, null);
			global::System.GC.SuppressFinalize((object)this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IAEControllerEventsV4_SinkHelper
	{
		/// <summary>
		/// Forwards the seven strings, including the metadata string, to the delegate unchanged,
		/// and does nothing when no delegate is set.
		/// </summary>
		public void ExploitBlockNotificationV3(string bstrGuid, string bstrCategory, string bstrSubcategory, string bstrAppPath, string bstrModPath, string bstrCommandLine, string bstrMetadata)
		{
			if (this.m_ExploitBlockNotificationV3Delegate == null)
				return;
			this.m_ExploitBlockNotificationV3Delegate(bstrGuid, bstrCategory, bstrSubcategory, bstrAppPath, bstrModPath, bstrCommandLine, bstrMetadata);
		}

		/// <summary>
		/// Starts with cookie 0 and no delegate; the provider assigns both after Advise succeeds.
		/// </summary>
		internal _IAEControllerEventsV4_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ExploitBlockNotificationV3Delegate = (_IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler)null;
		}
	}

	internal sealed partial class _IAEControllerEventsV4_EventProvider : global::System.IDisposable
	{
		/// <summary>
		/// Looks up the connection point for this provider's own interface ID and starts a fresh
		/// helper list.
		/// </summary>
		private void Init()
		{
			ComTypes.IConnectionPoint connectionPoint = (ComTypes.IConnectionPoint)null;
			byte[] numArray1 = new byte[16] { (byte) 50, (byte) 180, (byte) 23, (byte) 25, (byte) 206, (byte) 193, (byte) 150, (byte) 74, (byte) 160, (byte) 142, (byte) 162, (byte) 112, (byte) 224, (byte) 14, (byte) 91, (byte) 35 };
			global::System.Guid guid = new global::System.Guid(numArray1);
			((ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = (ComTypes.IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Registers an ExploitBlockNotificationV3 handler with its own helper and Advise cookie.
		/// </summary>
		public void add_ExploitBlockNotificationV3(_IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IAEControllerEventsV4_SinkHelper eventSinkHelper = new _IAEControllerEventsV4_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise((object)eventSinkHelper, out pdwCookie);
				eventSinkHelper.m_dwCookie = pdwCookie;
				eventSinkHelper.m_ExploitBlockNotificationV3Delegate = handler;
				this.m_aEventSinkHelpers.Add((object)eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Removes one matching ExploitBlockNotificationV3 subscription per call and releases the
		/// connection point once the list held only that helper.
		/// </summary>
		public void remove_ExploitBlockNotificationV3(_IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				global::System.Threading.Monitor.Enter((object)this, ref lockTaken);
				if (this.m_aEventSinkHelpers == null)
					return;
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
					return;
				while (true)
				{
					_IAEControllerEventsV4_SinkHelper eventSinkHelper = (_IAEControllerEventsV4_SinkHelper)this.m_aEventSinkHelpers[index];
					if (eventSinkHelper.m_ExploitBlockNotificationV3Delegate != null && (!eventSinkHelper.m_ExploitBlockNotificationV3Delegate.Equals((object)handler) ? (byte)0 : (byte)1) != (byte)0)
					{
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
						if (count <= 1)
						{
							global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
							this.m_ConnectionPoint = (ComTypes.IConnectionPoint)null;
							this.m_aEventSinkHelpers = (global::System.Collections.ArrayList)null;
							break;
						}
						break;
					}
					++index;
					if (index < count)
						continue;
					break;
				}
			}
			finally
			{
				if (lockTaken)
					global::System.Threading.Monitor.Exit((object)this);
			}
		}

		/// <summary>
		/// Stores the container as a weak reference after checking that it is a connection point
		/// container.
		/// </summary>
		public _IAEControllerEventsV4_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new global::System.WeakReference((object)(ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Runs the finalizer through reflection and then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke((object)this, null);
			global::System.GC.SuppressFinalize((object)this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IAEControllerEventsV5_SinkHelper
	{
		/// <summary>
		/// Forwards the argument-less StartupComplete callback to the delegate, and ignores it when
		/// no delegate is set.
		/// </summary>
		public void StartupComplete()
		{
			if (this.m_StartupCompleteDelegate == null)
				return;
			this.m_StartupCompleteDelegate();
		}

		/// <summary>
		/// Creates a helper with cookie 0 and no delegate, ready for a provider to fill in after
		/// Advise.
		/// </summary>
		internal _IAEControllerEventsV5_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_StartupCompleteDelegate = (_IAEControllerEventsV5_StartupCompleteEventHandler)null;
		}
	}
}
