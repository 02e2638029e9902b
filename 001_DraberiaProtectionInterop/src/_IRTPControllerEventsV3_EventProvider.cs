/*
 * Delivers status callbacks from a COM event source to .NET delegates. It uses one connection
 * point per provider, found lazily on the first add. Each subscribed delegate is wrapped in its
 * own sink helper, which holds its Advise cookie. Removal unadvises the first matching helper.
 * When no helpers remain, the connection point is released, and the next add runs Init again.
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
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed partial class _IRTPControllerEventsV3_SinkHelper
	{
		/// <summary>
		/// Passes the _RTPStatus value from the source unchanged to the single delegate this helper
		/// was built for.
		/// </summary>
		public void StatusChangedCallback(_RTPStatus state)
		{
			if (m_StatusChangedCallbackDelegate != null)
			{
				m_StatusChangedCallbackDelegate.Invoke(state);
			}
		}

		internal _IRTPControllerEventsV3_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusChangedCallbackDelegate = null;
		}
	}

	internal sealed partial class _IRTPControllerEventsV3_EventProvider : IDisposable
	{
		/// <summary>
		/// Init reads the weak reference's Target, so the container must still be alive when the
		/// first handler is added. The list starts empty and only ever holds helpers that Advise
		/// accepted.
		/// </summary>
		private void Init()
		{
			IConnectionPoint val = null;
			Guid guid = new Guid("7E96FEF0-48F7-4ECB-B010-501044575477");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out val);
			m_ConnectionPoint = (IConnectionPoint)(object)val;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_StatusChangedCallback(_IRTPControllerEventsV3_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEventsV3_SinkHelper iRTPControllerEventsV3_SinkHelper = new _IRTPControllerEventsV3_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the helper is never added to the list, and the finally block
				// still releases the lock.
				m_ConnectionPoint.Advise((object)iRTPControllerEventsV3_SinkHelper, out dwCookie);
				iRTPControllerEventsV3_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEventsV3_SinkHelper.m_StatusChangedCallbackDelegate = m_StatusChangedCallbackDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEventsV3_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_StatusChangedCallback(_IRTPControllerEventsV3_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate)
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
					// Only the first helper whose delegate Equals the argument is removed.
					// Removing a handler that was never added leaves both the list and the
					// connection point untouched.
					_IRTPControllerEventsV3_SinkHelper iRTPControllerEventsV3_SinkHelper = (_IRTPControllerEventsV3_SinkHelper)m_aEventSinkHelpers[num];
					if (iRTPControllerEventsV3_SinkHelper.m_StatusChangedCallbackDelegate != null && iRTPControllerEventsV3_SinkHelper.m_StatusChangedCallbackDelegate.Equals(m_StatusChangedCallbackDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEventsV3_SinkHelper.m_dwCookie);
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

		public _IRTPControllerEventsV3_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, trackResurrection: false);
		}

		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
