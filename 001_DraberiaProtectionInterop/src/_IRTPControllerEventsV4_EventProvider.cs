/*
 * Relays a five-argument threat callback from a COM event source to .NET delegates. The provider
 * keeps a weak reference to the container, one connection point and a list of sink helpers. Each
 * helper pairs a delegate with the cookie that Advise returned for it. add_ and remove_ must run
 * under the instance lock because both read and replace those shared fields. The connection point
 * lives only while at least one helper is registered.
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
	public sealed partial class _IRTPControllerEventsV4_SinkHelper
	{
		/// <summary>
		/// The five arguments reach the delegate in the order received. With no delegate attached,
		/// the call is dropped.
		/// </summary>
		public void ThreatDetectedCallbackV2(string bstrHeuristicAction, int iHeuristicType, string bstrRecordID, int iProcessID, string bstrProcessName)
		{
			if (m_ThreatDetectedCallbackV2Delegate != null)
			{
				m_ThreatDetectedCallbackV2Delegate.Invoke(bstrHeuristicAction, iHeuristicType, bstrRecordID, iProcessID, bstrProcessName);
			}
		}

		internal _IRTPControllerEventsV4_SinkHelper()
		{
			m_dwCookie = 0;
			m_ThreatDetectedCallbackV2Delegate = null;
		}
	}

	internal sealed partial class _IRTPControllerEventsV4_EventProvider : IDisposable
	{
		private void Init()
		{
			IConnectionPoint val = null;
			// The interface ID passed to FindConnectionPoint selects which outgoing interface of
			// the container this provider subscribes to.
			Guid guid = new Guid("E2870643-0645-41F9-BCCB-F5969386162C");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out val);
			m_ConnectionPoint = (IConnectionPoint)(object)val;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_ThreatDetectedCallbackV2(_IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler m_ThreatDetectedCallbackV2Delegate)
		{
			bool lockTaken = false;
			try
			{
				// The lock, released in finally only if lockTaken shows it was acquired, also
				// covers the lazy Init. So two threads adding at once cannot both create a
				// connection point.
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEventsV4_SinkHelper iRTPControllerEventsV4_SinkHelper = new _IRTPControllerEventsV4_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEventsV4_SinkHelper, out dwCookie);
				iRTPControllerEventsV4_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEventsV4_SinkHelper.m_ThreatDetectedCallbackV2Delegate = m_ThreatDetectedCallbackV2Delegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEventsV4_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_ThreatDetectedCallbackV2(_IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler m_ThreatDetectedCallbackV2Delegate)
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
				// An empty list can remain when Init succeeded but the first Advise threw.
				// Otherwise the last removal nulls the list instead of leaving it empty.
				if (0 >= count)
				{
					return;
				}
				while (true)
				{
					_IRTPControllerEventsV4_SinkHelper iRTPControllerEventsV4_SinkHelper = (_IRTPControllerEventsV4_SinkHelper)m_aEventSinkHelpers[num];
					if (iRTPControllerEventsV4_SinkHelper.m_ThreatDetectedCallbackV2Delegate != null && iRTPControllerEventsV4_SinkHelper.m_ThreatDetectedCallbackV2Delegate.Equals(m_ThreatDetectedCallbackV2Delegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEventsV4_SinkHelper.m_dwCookie);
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

		public _IRTPControllerEventsV4_EventProvider(object container)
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
