/*
 * Connects one Boolean callback from a COM event source to .NET delegates. The provider holds the
 * source only through a weak reference. When the first handler is added, the provider looks up the
 * connection point and creates an empty helper list. Each handler gets its own sink helper,
 * registered with Advise, and the returned cookie is kept on that helper so removal can Unadvise
 * exactly that registration. Adds and removes lock on the provider instance. Removing the last
 * helper releases the connection point.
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
	public sealed partial class _IRTPControllerEventsV2_SinkHelper
	{
		/// <summary>
		/// The event source calls this method on the sink. While no delegate has been stored, which
		/// is the state after construction, it does nothing.
		/// </summary>
		public void EnableShurikenOptionChanged(bool Enable)
		{
			if (m_EnableShurikenOptionChangedDelegate != null)
			{
				m_EnableShurikenOptionChangedDelegate.Invoke(Enable);
			}
		}

		internal _IRTPControllerEventsV2_SinkHelper()
		{
			m_dwCookie = 0;
			m_EnableShurikenOptionChangedDelegate = null;
		}
	}

	internal sealed partial class _IRTPControllerEventsV2_EventProvider : IDisposable
	{
		private void Init()
		{
			IConnectionPoint val = null;
			Guid guid = new Guid("1A173904-D20F-4872-93D5-CBC1336AE0D6");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out val);
			m_ConnectionPoint = (IConnectionPoint)(object)val;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adding the same delegate twice advises two separate sinks. That handler then runs twice
		/// per event and needs two removals.
		/// </summary>
		public void add_EnableShurikenOptionChanged(_IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler m_EnableShurikenOptionChangedDelegate)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRTPControllerEventsV2_SinkHelper iRTPControllerEventsV2_SinkHelper = new _IRTPControllerEventsV2_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise((object)iRTPControllerEventsV2_SinkHelper, out dwCookie);
				iRTPControllerEventsV2_SinkHelper.m_dwCookie = dwCookie;
				iRTPControllerEventsV2_SinkHelper.m_EnableShurikenOptionChangedDelegate = m_EnableShurikenOptionChangedDelegate;
				m_aEventSinkHelpers.Add((object)iRTPControllerEventsV2_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_EnableShurikenOptionChanged(_IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler m_EnableShurikenOptionChangedDelegate)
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
					_IRTPControllerEventsV2_SinkHelper iRTPControllerEventsV2_SinkHelper = (_IRTPControllerEventsV2_SinkHelper)m_aEventSinkHelpers[num];
					if (iRTPControllerEventsV2_SinkHelper.m_EnableShurikenOptionChangedDelegate != null && iRTPControllerEventsV2_SinkHelper.m_EnableShurikenOptionChangedDelegate.Equals(m_EnableShurikenOptionChangedDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(num);
						m_ConnectionPoint.Unadvise(iRTPControllerEventsV2_SinkHelper.m_dwCookie);
						// count was read before RemoveAt, so 1 here means the list has just become
						// empty. For example, with two handlers, removing one sees count 2 and the
						// connection point stays advised.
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

		public _IRTPControllerEventsV2_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, trackResurrection: false);
		}

		/// <summary>
		/// Calls Finalize through reflection, which dispatches to the type's own override if it has
		/// one. It then suppresses finalization so the collector does not run it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
