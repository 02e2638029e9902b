/*
 * Connects six kinds of callbacks from one COM event source to .NET delegates through a single
 * connection point. Each add method runs Init lazily, creates a fresh sink helper, advises it, and
 * records on it the cookie and the one delegate it serves. Each remove method scans the shared
 * list for that delegate and unadvises it. It tears the connection point down only when the list
 * as a whole becomes empty. Because helpers for all six events share one list, subscriptions to
 * different events keep each other's connection alive. Every add and remove holds the lock on this
 * instance for its whole run.
 */
using Draberia.Protection.Interop;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Draberia.Protection.Interop
{
	internal sealed partial class _IRTPControllerEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Resolves the connection point for the outgoing interface with this ID from the weakly
		/// held container, and replaces the helper list with an empty one. It runs whenever
		/// m_ConnectionPoint is null, which is the initial state and also the state after the last
		/// removal.
		/// </summary>
		private void Init()
		{
			IConnectionPoint val = null;
			Guid guid = new Guid("834906DC-FA0F-4F61-BC62-24B0BEB3769C");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out val);
			m_ConnectionPoint = (IConnectionPoint)(object)val;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// A new helper is created on every call, even when other events already have helpers. So
		/// each subscription is a separate Advise with its own cookie.
		/// </summary>
		public void add_ThreatDetectedCallback(_IRTPControllerEvents_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				// Only this event's field is set on the helper, and its other delegate fields stay
				// null. That is what lets the remove methods for the other events pass over it.
				iRTPControllerEvents_SinkHelper.m_ThreatDetectedCallbackDelegate = m_ThreatDetectedCallbackDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Finds the first helper whose ThreatDetectedCallback delegate Equals the argument. The
		/// caller must therefore pass an equal delegate, with the same method and target, to
		/// unsubscribe.
		/// </summary>
		public void remove_ThreatDetectedCallback(_IRTPControllerEvents_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				// A null list means no connection point is held. Either nothing was ever added, or
				// the last helper was already removed, so there is nothing to unadvise.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is taken before any removal. The loop reads indexes 0 to count-1 and exits
				// right after the single RemoveAt.
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					// The null check skips helpers created for the other five events, whose field
					// for this event was never set.
					if (iRTPControllerEvents_SinkHelper.m_ThreatDetectedCallbackDelegate != null && iRTPControllerEvents_SinkHelper.m_ThreatDetectedCallbackDelegate.Equals(m_ThreatDetectedCallbackDelegate))
					{
						// The entry is taken out of the list before Unadvise is called, so an
						// exception from Unadvise still leaves it removed.
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						// Example: ThreatDetected and StateChanged each added once gives count 2.
						// Removing StateChanged sees count 2 and keeps the connection point.
						// Removing ThreatDetected then sees count 1, releases the connection point
						// with ReleaseComObject and nulls both fields.
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same steps as add_ThreatDetectedCallback but sets the state-change field. A
		/// StateChanged handler alone is enough to keep the connection point advised.
		/// </summary>
		public void add_StateChangedCallback(_IRTPControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEvents_SinkHelper.m_StateChangedCallbackDelegate = m_StateChangedCallbackDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_StateChangedCallback(_IRTPControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					// Matches on the state-change field only. A delegate equal to one registered
					// for another event is not found here.
					if (iRTPControllerEvents_SinkHelper.m_StateChangedCallbackDelegate != null && iRTPControllerEvents_SinkHelper.m_StateChangedCallbackDelegate.Equals(m_StateChangedCallbackDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Config option handlers join the same list and connection point as the other five events.
		/// </summary>
		public void add_ConfigOptionChanged(_IRTPControllerEvents_ConfigOptionChangedEventHandler m_ConfigOptionChangedDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEvents_SinkHelper.m_ConfigOptionChangedDelegate = m_ConfigOptionChangedDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removing a config option handler that was never added scans the whole list and returns
		/// without touching the connection point.
		/// </summary>
		public void remove_ConfigOptionChanged(_IRTPControllerEvents_ConfigOptionChangedEventHandler m_ConfigOptionChangedDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					if (iRTPControllerEvents_SinkHelper.m_ConfigOptionChangedDelegate != null && iRTPControllerEvents_SinkHelper.m_ConfigOptionChangedDelegate.Equals(m_ConfigOptionChangedDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Advise is called while the lock is held. A slow source call therefore blocks other adds
		/// and removes on this provider until it returns.
		/// </summary>
		public void add_PromptForActionCallback(_IRTPControllerEvents_PromptForActionCallbackEventHandler m_PromptForActionCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEvents_SinkHelper.m_PromptForActionCallbackDelegate = m_PromptForActionCallbackDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_PromptForActionCallback(_IRTPControllerEvents_PromptForActionCallbackEventHandler m_PromptForActionCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					// A prompt-for-action handler is unsubscribed only by an equal delegate. The
					// scan stops at the first match, so a handler added twice needs two removals.
					if (iRTPControllerEvents_SinkHelper.m_PromptForActionCallbackDelegate != null && iRTPControllerEvents_SinkHelper.m_PromptForActionCallbackDelegate.Equals(m_PromptForActionCallbackDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void add_ThreatCountChanged(_IRTPControllerEvents_ThreatCountChangedEventHandler m_ThreatCountChangedDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEvents_SinkHelper.m_ThreatCountChangedDelegate = m_ThreatCountChangedDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_ThreatCountChanged(_IRTPControllerEvents_ThreatCountChangedEventHandler m_ThreatCountChangedDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					// As in the other remove methods, count <= 1 is tested on the size before
					// RemoveAt. It holds exactly when the removed helper was the last one for any
					// event.
					if (iRTPControllerEvents_SinkHelper.m_ThreatCountChangedDelegate != null && iRTPControllerEvents_SinkHelper.m_ThreatCountChangedDelegate.Equals(m_ThreatCountChangedDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Exclusion notification handlers are advised like the rest. If Advise throws, the helper
		/// is not recorded, and the connection point from Init stays held with the current list.
		/// </summary>
		public void add_ExclusionNotification(_IRTPControllerEvents_ExclusionNotificationEventHandler m_ExclusionNotificationDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = new _IRTPControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEvents_SinkHelper, out dwCookie);
				iRTPControllerEvents_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEvents_SinkHelper.m_ExclusionNotificationDelegate = m_ExclusionNotificationDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_ExclusionNotification(_IRTPControllerEvents_ExclusionNotificationEventHandler m_ExclusionNotificationDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int num = 0;
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEvents_SinkHelper iRTPControllerEvents_SinkHelper = (_IRTPControllerEvents_SinkHelper)m_aEventSinkHelpers[num];
					if (iRTPControllerEvents_SinkHelper.m_ExclusionNotificationDelegate != null && iRTPControllerEvents_SinkHelper.m_ExclusionNotificationDelegate.Equals(m_ExclusionNotificationDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEvents_SinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject((object)m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					num++;
					if (num >= count)
					{
						break;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException for an object that is not an
		/// IConnectionPointContainer, so a bad container fails at construction rather than at the
		/// first add. The weak reference does not keep the container alive.
		/// </summary>
		public _IRTPControllerEvents_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, trackResurrection: false);
		}

		/// <summary>
		/// Calls Finalize by reflection, which reaches this type's override when one exists. It
		/// then suppresses finalization so that teardown is not repeated from the finalizer thread.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
