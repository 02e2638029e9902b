/*
 * Connects COM connection-point events from several controller event interfaces to .NET delegates.
 * Each event provider keeps a weak reference to the COM container it was built for. On the first
 * handler added, it asks the container for the connection point that matches one event interface
 * GUID. Every add creates a new sink helper holding that one delegate, registers it with Advise,
 * and keeps it in a list together with its cookie; the COM side then calls the sink's methods,
 * which forward to the stored delegate when it is set. Removing a handler unadvises its sink, and
 * when that sink was the last one the connection point is released, so the next add starts again
 * with Init. Add and remove calls lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
	// Event support classes.
	sealed internal partial class _IRTPControllerEventsV9_EventProvider : IDisposable
	{

		/// <summary>
		/// Finds the connection point for this provider's event interface and starts an empty sink
		/// list. Callers run it under the provider lock whenever m_ConnectionPoint is null, so it
		/// also runs again after the last handler has been removed.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			// The GUID names the event interface that FindConnectionPoint must match. Through the
			// ComTypes declaration, a container that does not offer it makes the lookup throw
			// instead of returning null.
			Guid CLSID_IRTPControllerEventsV9 = new Guid(0xbbe61c7c, 0x6d07, 0x4067, 0xb1, 0x77, 0xc, 0x88, 0xa5, 0x8f, 0xa9, 0x2d);
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_IRTPControllerEventsV9, out tmpConnectionPoint);
			// Stored so that later add and remove calls reuse the same connection point; the local
			// variable exists only because the lookup returns through an out parameter.
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			// A new list is made each time Init runs, because remove sets the list and the
			// connection point to null together; they are always rebuilt as a pair.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Makes each handler its own COM subscription. Every call creates a new sink, even for a
		/// delegate that was already added, so adding the same handler twice produces two Advise
		/// registrations.
		/// </summary>
		public void add_ThreatDetectedCallbackV3(_IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler _delegate)
		{
			// Monitor.Enter sets this flag to true only once the lock is actually held, so the
			// finally block releases the monitor only if it was entered.
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				// Lazy setup: the first add, or the first add after the last remove released
				// everything, looks up the connection point.
				if (m_ConnectionPoint == null)
					Init();
				_IRTPControllerEventsV9_SinkHelper SinkHelper = new _IRTPControllerEventsV9_SinkHelper();
				int cookie = 0;
				// Advise hands the sink to the COM object and returns a cookie for this
				// subscription. If Advise throws, the sink is never added to the list.
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				// The cookie is kept on the sink because the matching remove has to pass it to
				// Unadvise.
				SinkHelper.m_dwCookie = cookie;
				// This stored delegate is what remove_ThreatDetectedCallbackV3 later compares
				// against to find this sink.
				SinkHelper.m_ThreatDetectedCallbackV3Delegate = _delegate;
				// The list keeps the sink referenced from managed code for as long as the
				// subscription lasts, and it is the list that remove searches.
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Undoes one earlier add of an equal delegate. It scans the sinks in the order they were
		/// added, unadvises the first one whose stored delegate matches, and stops there, so a
		/// handler added twice must be removed twice. A delegate that was never added, or a call
		/// made before any add, does nothing.
		/// </summary>
		public void remove_ThreatDetectedCallbackV3(_IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				// The list is null before the first add and after the last removal; in that case
				// there is nothing to unsubscribe.
				if (m_aEventSinkHelpers != null)
				{
					// Read before any removal. The loop breaks right after RemoveAt, so the
					// shifted indices are never visited.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRTPControllerEventsV9_SinkHelper SinkHelper = (_IRTPControllerEventsV9_SinkHelper)m_aEventSinkHelpers[i];
						// Sinks created by the other add method share this list but leave this
						// field null, so they are skipped. Delegate equality compares target and
						// method, so a new delegate built from the same method on the same object
						// still matches.
						if (SinkHelper.m_ThreatDetectedCallbackV3Delegate != null && SinkHelper.m_ThreatDetectedCallbackV3Delegate.Equals(_delegate) == true)
						{
							// The sink is taken out of the list before Unadvise. If Unadvise
							// throws, the entry is already gone and the subscription stays active
							// on the COM side.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							// count is the size before RemoveAt, so 1 means the list is now empty.
							// For example, with one sink, count is 1, the sink goes, and the
							// connection point is released. With three sinks, count is 3 and only
							// the one entry goes.
							if (count == 1)
							{
								// Releases the wrapper's reference to the connection point now
								// instead of at garbage collection. The null fields then make the
								// next add call Init again.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same subscription steps as add_ThreatDetectedCallbackV3, but the delegate goes into the
		/// prompt field. Sinks for both events share one list and one connection point.
		/// </summary>
		public void add_PromptForActionCallbackV2(_IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				// The same lock as every other add and remove on this provider, so Init, Advise
				// and list changes never interleave between the two events.
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IRTPControllerEventsV9_SinkHelper SinkHelper = new _IRTPControllerEventsV9_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				// Only this field is set on the new sink; remove_PromptForActionCallbackV2
				// identifies the sink by it.
				SinkHelper.m_PromptForActionCallbackV2Delegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Mirror of remove_ThreatDetectedCallbackV3 for the prompt delegate. Only the first
		/// matching sink is unadvised.
		/// </summary>
		public void remove_PromptForActionCallbackV2(_IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRTPControllerEventsV9_SinkHelper SinkHelper = (_IRTPControllerEventsV9_SinkHelper)m_aEventSinkHelpers[i];
						// A sink that holds only a threat delegate has this field null and is
						// passed over.
						if (SinkHelper.m_PromptForActionCallbackV2Delegate != null && SinkHelper.m_PromptForActionCallbackV2Delegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							// Releasing only when the pre-removal count was 1 keeps the connection
							// point open while sinks for either event remain.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Keeps only a weak reference to the container, so the provider does not keep the COM
		/// object alive by itself. The cast throws at construction if the object is not a
		/// connection point container.
		/// </summary>
		public _IRTPControllerEventsV9_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}
		/// <summary>
		/// Calls ReleaseSinks, then tells the runtime not to run a finalizer for this object.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public partial class _IArwControllerEvents_SinkHelper
	{
		/// <summary>
		/// Called by the COM object through the connection point. It forwards the state to the
		/// delegate set by add_StateChangedCallback, or does nothing when this sink was created for
		/// a different event.
		/// </summary>
		public void StateChangedCallback(_ArwState State)
		{
			// Delegate for StateChangedCallback event: Notifies the client application that the state of the product has changed.
			if (m_StateChangedCallbackDelegate != null)
				m_StateChangedCallbackDelegate(State);
		}
		/// <summary>
		/// Forwards a threat notification with its name and path to the delegate from
		/// add_ThreatDetectedCallback; it is ignored when that field is null.
		/// </summary>
		public void ThreatDetectedCallback(string itemName, string itemPath)
		{
			// Delegate for ThreatDetectedCallback event: Notifies the client application about a threat detection.
			if (m_ThreatDetectedCallbackDelegate != null)
				m_ThreatDetectedCallbackDelegate(itemName, itemPath);
		}
		/// <summary>
		/// Passes all four exclusion values through unchanged; nothing is checked or converted
		/// here.
		/// </summary>
		public void ExclusionsUpdated(_ArwExclusionEventType exType, string exName, _ArwExclusionType itemType, string itemData)
		{
			// Delegate for ExclusionsUpdated event: Notifies the client application when an exclusion has been added or removed.
			if (m_ExclusionsUpdatedDelegate != null)
				m_ExclusionsUpdatedDelegate(exType, exName, itemType, itemData);
		}
		/// <summary>
		/// Forwards the count exactly as the COM object sent it, with no range check.
		/// </summary>
		public void DetectionCountCallback(int cnt)
		{
			// Delegate for DetectionCountCallback event: Notifies the client application on the number of detections.
			if (m_DetectionCountCallbackDelegate != null)
				m_DetectionCountCallbackDelegate(cnt);
		}

		// Constructor for the sink helper
		internal _IArwControllerEvents_SinkHelper()
		{
			// A new sink starts with cookie 0 and no delegates. The event provider then sets the
			// cookie after Advise and sets exactly one delegate field.
			m_dwCookie = 0;
			m_StateChangedCallbackDelegate = null;
			m_ThreatDetectedCallbackDelegate = null;
			m_ExclusionsUpdatedDelegate = null;
			m_DetectionCountCallbackDelegate = null;
		}
	}
	sealed internal partial class _IArwControllerEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Same lookup as in the other providers, here for the state, threat, exclusion and count
		/// events. The four add methods below share its connection point and sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid CLSID_IArwControllerEvents = new Guid(0x2650a9c4, 0xa53c, 0x4bef, 0xb7, 0x66, 0x74, 0x5, 0xb4, 0xd5, 0x56, 0x2b);
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_IArwControllerEvents, out tmpConnectionPoint);
			// Every add method of this provider advises on this single connection point, whichever
			// event it handles.
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// One Advise per handler; a sink for state changes leaves its threat, exclusion and count
		/// fields null.
		/// </summary>
		public void add_StateChangedCallback(_IArwControllerEvents_StateChangedCallbackEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				// Held across Init, Advise and the list update, so two threads adding at once
				// cannot both run Init or corrupt the list.
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEvents_SinkHelper SinkHelper = new _IArwControllerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_StateChangedCallbackDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Finds the first sink holding an equal state delegate, unadvises it, and releases the
		/// connection point if it was the only sink left of any kind.
		/// </summary>
		public void remove_StateChangedCallback(_IArwControllerEvents_StateChangedCallbackEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEvents_SinkHelper SinkHelper = (_IArwControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_StateChangedCallbackDelegate != null && SinkHelper.m_StateChangedCallbackDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							// With sinks of four kinds in one list, this is true only when the
							// removed sink was the last of all kinds.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Threat handler subscription, following the same steps as the state handler.
		/// </summary>
		public void add_ThreatDetectedCallback(_IArwControllerEvents_ThreatDetectedCallbackEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEvents_SinkHelper SinkHelper = new _IArwControllerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				// Set after Advise has returned; the delegate is also the key that
				// remove_ThreatDetectedCallback matches.
				SinkHelper.m_ThreatDetectedCallbackDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Removes only the first sink with an equal threat delegate; other threat sinks remain
		/// advised.
		/// </summary>
		public void remove_ThreatDetectedCallback(_IArwControllerEvents_ThreatDetectedCallbackEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEvents_SinkHelper SinkHelper = (_IArwControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_ThreatDetectedCallbackDelegate != null && SinkHelper.m_ThreatDetectedCallbackDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Exclusion handler subscription on the shared connection point.
		/// </summary>
		public void add_ExclusionsUpdated(_IArwControllerEvents_ExclusionsUpdatedEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEvents_SinkHelper SinkHelper = new _IArwControllerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_ExclusionsUpdatedDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Undoes one exclusion subscription; a delegate that is not found leaves everything
		/// unchanged.
		/// </summary>
		public void remove_ExclusionsUpdated(_IArwControllerEvents_ExclusionsUpdatedEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEvents_SinkHelper SinkHelper = (_IArwControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_ExclusionsUpdatedDelegate != null && SinkHelper.m_ExclusionsUpdatedDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							// Before RemoveAt, a count of 1 means this exclusion sink was the last
							// subscription for any of the four events.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Count handler subscription; each call adds one more sink and one more Advise.
		/// </summary>
		public void add_DetectionCountCallback(_IArwControllerEvents_DetectionCountCallbackEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEvents_SinkHelper SinkHelper = new _IArwControllerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_DetectionCountCallbackDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Undoes one count subscription; the COM object stops calling that sink after Unadvise.
		/// </summary>
		public void remove_DetectionCountCallback(_IArwControllerEvents_DetectionCountCallbackEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEvents_SinkHelper SinkHelper = (_IArwControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_DetectionCountCallbackDelegate != null && SinkHelper.m_DetectionCountCallbackDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Like the other providers, it holds the container weakly and only casts it here; no
		/// connection point is requested until the first add.
		/// </summary>
		public _IArwControllerEvents_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}
		/// <summary>
		/// Calls ReleaseSinks, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public partial class _IArwControllerEventsV2_SinkHelper
	{
		/// <summary>
		/// Forwards an extended threat notification to the delegate from
		/// add_ThreatDetectedCallbackEx when it is set.
		/// </summary>
		public void ThreatDetectedCallbackEx(string itemName, string itemPath)
		{
			// Delegate for ThreatDetectedCallbackEx event: Notifies the client application about a threat detection.
			if (m_ThreatDetectedCallbackExDelegate != null)
				m_ThreatDetectedCallbackExDelegate(itemName, itemPath);
		}

		// Constructor for the sink helper
		internal _IArwControllerEventsV2_SinkHelper()
		{
			// A sink for this interface has just one delegate field, which the provider sets after
			// Advise.
			m_dwCookie = 0;
			m_ThreatDetectedCallbackExDelegate = null;
		}
	}
	sealed internal partial class _IArwControllerEventsV2_EventProvider : IDisposable
	{
		/// <summary>
		/// Looks up the connection point for the extended threat event on the weakly held
		/// container.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid CLSID_IArwControllerEventsV2 = new Guid(0x6357a98f, 0xce03, 0x4c67, 0x94, 0x10, 0x0, 0x90, 0x7f, 0xb2, 0x1b, 0xc7);
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_IArwControllerEventsV2, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each handler gets its own sink and cookie, so handlers are unsubscribed independently.
		/// </summary>
		public void add_ThreatDetectedCallbackEx(_IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEventsV2_SinkHelper SinkHelper = new _IArwControllerEventsV2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_ThreatDetectedCallbackExDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Since this provider has only one event, releasing on a pre-removal count of 1 happens
		/// when the last extended threat handler goes.
		/// </summary>
		public void remove_ThreatDetectedCallbackEx(_IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEventsV2_SinkHelper SinkHelper = (_IArwControllerEventsV2_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_ThreatDetectedCallbackExDelegate != null && SinkHelper.m_ThreatDetectedCallbackExDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Stores a weak reference only; the container is read through it when Init runs.
		/// </summary>
		public _IArwControllerEventsV2_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}
		/// <summary>
		/// Calls ReleaseSinks, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public partial class _IArwControllerEventsV3_SinkHelper
	{
		/// <summary>
		/// Forwards the status value to the delegate set by add_StatusChangedCallback; it is
		/// ignored when none is set.
		/// </summary>
		public void StatusChangedCallback(_ArwStatus Status)
        {
            // Event passes status of the product back to client after status change.
            if (m_StatusChangedCallbackDelegate != null)
                m_StatusChangedCallbackDelegate(Status);
        }

		// Constructor for the sink helper
		internal _IArwControllerEventsV3_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusChangedCallbackDelegate = null;
		}
	}
	sealed internal partial class _IArwControllerEventsV3_EventProvider : IDisposable
	{
		/// <summary>
		/// Looks up the connection point for status change events.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid CLSID_IArwControllerEventsV3 = new Guid(0x2fb37514, 0x21fa, 0x4b2c, 0x94, 0xda, 0x15, 0x62, 0x12, 0x6e, 0x9f, 0x5f);
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_IArwControllerEventsV3, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Advises a new sink holding this status delegate and records its cookie for the later
		/// Unadvise.
		/// </summary>
		public void add_StatusChangedCallback(_IArwControllerEventsV3_StatusChangedCallbackEventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEventsV3_SinkHelper SinkHelper = new _IArwControllerEventsV3_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_StatusChangedCallbackDelegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Unadvises the first sink with an equal status delegate and releases the connection point
		/// if it was the only sink.
		/// </summary>
		public void remove_StatusChangedCallback(_IArwControllerEventsV3_StatusChangedCallbackEventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEventsV3_SinkHelper SinkHelper = (_IArwControllerEventsV3_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_StatusChangedCallbackDelegate != null && SinkHelper.m_StatusChangedCallbackDelegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Holds the container weakly; nothing is registered until the first add.
		/// </summary>
		public _IArwControllerEventsV3_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}
		/// <summary>
		/// Calls ReleaseSinks, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public partial class _IArwControllerEventsV4_SinkHelper
	{
		/// <summary>
		/// Forwards the name, path and SHA1 string unchanged to the delegate from
		/// add_ThreatDetectedCallbackV2.
		/// </summary>
		public void ThreatDetectedCallbackV2(string itemName, string itemPath, string itemSHA1)
		{
			// Delegate for ThreatDetectedCallbackV2 event: Notifies the client application about a threat detection.
			if (m_ThreatDetectedCallbackV2Delegate != null)
				m_ThreatDetectedCallbackV2Delegate(itemName, itemPath, itemSHA1);
		}
		/// <summary>
		/// Same three values, sent to the delegate from add_ThreatDetectedCallbackExV2; the two
		/// events are kept in separate fields.
		/// </summary>
		public void ThreatDetectedCallbackExV2(string itemName, string itemPath, string itemSHA1)
		{
			// Delegate for ThreatDetectedCallbackExV2 event: Notifies the client application about a threat detection.
			if (m_ThreatDetectedCallbackExV2Delegate != null)
				m_ThreatDetectedCallbackExV2Delegate(itemName, itemPath, itemSHA1);
		}

		// Constructor for the sink helper
		internal _IArwControllerEventsV4_SinkHelper()
		{
			// Starts with no delegates; the provider fills in exactly one of the two.
			m_dwCookie = 0;
			m_ThreatDetectedCallbackV2Delegate = null;
			m_ThreatDetectedCallbackExV2Delegate = null;
		}
	}
	sealed internal partial class _IArwControllerEventsV4_EventProvider : IDisposable
	{
		/// <summary>
		/// Looks up the connection point whose sinks receive both SHA1 threat events.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid CLSID_IArwControllerEventsV4 = new Guid(0xa0eb1521, 0xc843, 0x47d5, 0x88, 0xd2, 0x54, 0x49, 0xa2, 0xf5, 0xf4, 0xb);
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_IArwControllerEventsV4, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Subscribes a sink that only reacts to ThreatDetectedCallbackV2; its other field stays
		/// null.
		/// </summary>
		public void add_ThreatDetectedCallbackV2(_IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEventsV4_SinkHelper SinkHelper = new _IArwControllerEventsV4_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_ThreatDetectedCallbackV2Delegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matches on the V2 field only, so sinks holding the extended handler are never removed
		/// here.
		/// </summary>
		public void remove_ThreatDetectedCallbackV2(_IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEventsV4_SinkHelper SinkHelper = (_IArwControllerEventsV4_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_ThreatDetectedCallbackV2Delegate != null && SinkHelper.m_ThreatDetectedCallbackV2Delegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Subscribes a sink that only reacts to ThreatDetectedCallbackExV2.
		/// </summary>
		public void add_ThreatDetectedCallbackExV2(_IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler _delegate)
		{
			bool fcallbackAdded = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackAdded);
				if (m_ConnectionPoint == null)
					Init();
				_IArwControllerEventsV4_SinkHelper SinkHelper = new _IArwControllerEventsV4_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(SinkHelper, out cookie);
				SinkHelper.m_dwCookie = cookie;
				SinkHelper.m_ThreatDetectedCallbackExV2Delegate = _delegate;
				m_aEventSinkHelpers.Add(SinkHelper);

			}
			finally
			{
				if (fcallbackAdded) System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matches on the extended field only. The connection point is released when this was the
		/// last sink of either kind.
		/// </summary>
		public void remove_ThreatDetectedCallbackExV2(_IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler _delegate)
		{
			bool fcallbackRemoved = false;

			try
			{
				System.Threading.Monitor.Enter(this, ref fcallbackRemoved);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IArwControllerEventsV4_SinkHelper SinkHelper = (_IArwControllerEventsV4_SinkHelper)m_aEventSinkHelpers[i];
						if (SinkHelper.m_ThreatDetectedCallbackExV2Delegate != null && SinkHelper.m_ThreatDetectedCallbackExV2Delegate.Equals(_delegate) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (fcallbackRemoved) System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Holds the container weakly and casts it here, so a wrong object type fails at
		/// construction.
		/// </summary>
		public _IArwControllerEventsV4_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}
		/// <summary>
		/// Calls ReleaseSinks, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public partial class _IArwControllerEventsV5_SinkHelper
	{
		/// <summary>
		/// Forwards the feature and its new enabled flag to the stored delegate when one is set.
		/// </summary>
		public void ARWFeatureEnabledChanged(_ARWFeature Feature, bool enabled)
        {
            // Event for V5, passes feature and status
            if (m_ARWFeatureEnabledChangedDelegate != null)
                m_ARWFeatureEnabledChangedDelegate(Feature, enabled);
        }

		// Constructor for the sink helper
		internal _IArwControllerEventsV5_SinkHelper()
		{
			// Starts with cookie 0 and no delegate, as the other sink helpers do.
			m_dwCookie = 0;
			m_ARWFeatureEnabledChangedDelegate = null;
		}
	}
}
