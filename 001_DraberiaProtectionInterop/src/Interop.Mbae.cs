/*
 * Connects managed delegates to events raised by COM objects through the standard connection point
 * protocol. Each event provider holds a weak reference to the source object's
 * IConnectionPointContainer and finds the connection point the first time a handler is added.
 * Every handler added gets its own sink helper, which is passed to Advise, and the returned cookie
 * is stored on the sink. When COM calls a sink method, the sink forwards the call only to a
 * delegate it holds that is not null. Removing a handler unadvises its sink, and the connection
 * point is released once no sinks remain, so a later add finds it again.
 */
namespace Draberia.Protection.Interop {
	using Microsoft.Win32;
	using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	internal sealed partial class _IArwControllerEventsV5_EventProvider : IDisposable {
		/// <summary>
		/// Called lazily by the add methods while they hold the lock, never from the constructor.
		/// It relies on the container still being reachable through the weak reference.
		/// </summary>
		private void Init() {
			// The sixteen bytes are the interface id of the outgoing event interface that this
			// provider asks the container for. Guid(byte[]) requires exactly sixteen bytes.
			byte[] _IID = {
				0xac, 0x74, 0xb7, 0x1e, 0xb7, 0x23, 0x52, 0x4f, 0xa9, 0xf2,
				0x70, 0x8d, 0x19, 0x4f, 0x0c, 0x86
			};
			Guid _uuid = new Guid(_IID);
			IConnectionPoint _connectionPoint;
			
			((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref _uuid, out _connectionPoint);
			// The connection point and a fresh sink list are always set together, so code that
			// finds one not null can also use the other.
			m_ConnectionPoint = (IConnectionPoint)_connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Every call creates and advises a separate sink, even for a delegate already added.
		/// Adding the same handler twice makes it run twice per event, and it must then be removed
		/// twice.
		/// </summary>
		public void add_ARWFeatureEnabledChanged(_IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler handler) {
			// Add and remove both lock this instance, so the connection point, the sink list and
			// the release of the last sink change as one step.
			lock(this) {
				// A null connection point means nothing has been added yet or the last sink was
				// removed, so Init runs again.
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IArwControllerEventsV5_SinkHelper _sinkHelper = new _IArwControllerEventsV5_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the sink is never added to the list. A connection point just
				// created by Init stays set with an empty list.
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				// The delegate is assigned after Advise. An event that arrives in between reaches
				// a sink whose delegate is still null, and the null check in the sink drops it.
				_sinkHelper.m_ARWFeatureEnabledChangedDelegate = handler;
				// The list keeps each sink and its cookie, so remove can find the sink by delegate
				// and pass the matching cookie to Unadvise.
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// Removes only the first sink whose delegate equals the handler. A null or unknown handler
		/// matches nothing, and the call changes nothing.
		/// </summary>
		public void remove_ARWFeatureEnabledChanged(_IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler handler) {
			lock(this) {
				// The list is null before the first add and after the last remove, and in both
				// cases there is nothing to remove.
				if (m_aEventSinkHelpers != null) {
					// The count is read before anything is removed, so count equal to 1 below
					// means the list has just become empty.
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IArwControllerEventsV5_SinkHelper _sinkHelper = (_IArwControllerEventsV5_SinkHelper)m_aEventSinkHelpers[index];
						// Delegate equality compares target and method, so a new delegate built
						// over the same method and object still matches.
						if ((_sinkHelper.m_ARWFeatureEnabledChangedDelegate != null) && (_sinkHelper.m_ARWFeatureEnabledChangedDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							// The sink is removed from the list before Unadvise. If Unadvise
							// throws, the sink is already gone from the list and the connection
							// point is not released.
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							// Example: with two sinks, count is 2 and the connection point is kept
							// after one removal. With one sink, it is released and both fields
							// return to null, the state Init checks for.
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop must stop here because RemoveAt has moved the later items
							// down while count still holds the old length.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The cast throws at construction if the object does not implement
		/// IConnectionPointContainer. Only a weak reference is kept, so the provider does not keep
		/// the COM object alive.
		/// </summary>
		public _IArwControllerEventsV5_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)container, false);
		}
    	#region IDisposable Support
        public void Dispose() { 
            this.ReleaseSinks();
            // Any finalizer is skipped for this instance once ReleaseSinks has run.
            System.GC.SuppressFinalize(this);
        }
		#endregion
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
	public sealed partial class _IArwControllerEventsV6_SinkHelper
	{ 
		
		/// <summary>
		/// Called by the COM source through the connection point. The delegate is null on sinks
		/// that were created for the other event of this interface.
		/// </summary>
		public void StatusChangedCallbackV2(_ArwStatusV2 arwStatusV2)
		{
			if (m_StatusChangedCallbackV2Delegate != null)
				m_StatusChangedCallbackV2Delegate(arwStatusV2);
		}

		/// <summary>
		/// On a sink added for StatusChangedCallbackV2 this delegate is null, so the call is
		/// dropped here.
		/// </summary>
		public void StateChangedCallbackV2(_ArwStateV2 arwStateV2)
		{
			if (m_StateChangedCallbackV2Delegate != null)
				m_StateChangedCallbackV2Delegate(arwStateV2);
		}
		
		/// <summary>
		/// Every delegate starts null. The provider sets exactly one of them and the cookie after
		/// Advise succeeds.
		/// </summary>
		internal _IArwControllerEventsV6_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusChangedCallbackV2Delegate = null;
			m_StateChangedCallbackV2Delegate = null;
		}
	}
	
	internal sealed partial class _IArwControllerEventsV6_EventProvider : IDisposable {
		/// <summary>
		/// Same lazy lookup as the other providers, but it asks for this interface's own id, given
		/// here as sixteen decimal bytes.
		/// </summary>
		private void Init() {
			byte[] _IID = {
				176, 124, 188, 90, 89, 250, 38, 67, 169, 46,
				189, 71, 192, 189, 155, 66
			};
			Guid _uuid = new Guid(_IID);
			IConnectionPoint _connectionPoint;
			
			((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref _uuid, out _connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)_connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Status and state sinks share one list and one connection point. The connection point is
		/// released only when sinks for both events have all been removed.
		/// </summary>
		public void add_StatusChangedCallbackV2(_IArwControllerEventsV6_StatusChangedCallbackV2EventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IArwControllerEventsV6_SinkHelper _sinkHelper = new _IArwControllerEventsV6_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_StatusChangedCallbackV2Delegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// The match checks only the status delegate, so sinks added for state changes are never
		/// removed here even when they hold the same handler.
		/// </summary>
		public void remove_StatusChangedCallbackV2(_IArwControllerEventsV6_StatusChangedCallbackV2EventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IArwControllerEventsV6_SinkHelper _sinkHelper = (_IArwControllerEventsV6_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_StatusChangedCallbackV2Delegate != null) && (_sinkHelper.m_StatusChangedCallbackV2Delegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Advises a separate sink even when a status handler is already registered, so each event
		/// on the interface reaches both sinks.
		/// </summary>
		public void add_StateChangedCallbackV2(_IArwControllerEventsV6_StateChangedCallbackV2EventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IArwControllerEventsV6_SinkHelper _sinkHelper = new _IArwControllerEventsV6_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_StateChangedCallbackV2Delegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// Example: with one status sink and one state sink, removing the state handler sees count
		/// 2 and keeps the connection point for the status sink.
		/// </summary>
		public void remove_StateChangedCallbackV2(_IArwControllerEventsV6_StateChangedCallbackV2EventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IArwControllerEventsV6_SinkHelper _sinkHelper = (_IArwControllerEventsV6_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_StateChangedCallbackV2Delegate != null) && (_sinkHelper.m_StateChangedCallbackV2Delegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The same rule as the other providers applies: the argument must implement
		/// IConnectionPointContainer, and it is held only weakly.
		/// </summary>
		public _IArwControllerEventsV6_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)container, false);
		}
    	#region IDisposable Support
        /// <summary>
        /// Any finalizer is skipped after the sinks are released.
        /// </summary>
        public void Dispose() { 
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
		#endregion
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
	public sealed partial class _IArwControllerEventsV7_SinkHelper
	{ 
		
		/// <summary>
		/// A call with no arguments, forwarded only if a handler was attached to this sink.
		/// </summary>
		public void CanaryFilesChanged()
		{
			if (m_CanaryFilesChangedDelegate != null)
				m_CanaryFilesChangedDelegate();
		}
		
		/// <summary>
		/// The cookie stays zero until the provider stores the value returned by Advise.
		/// </summary>
		internal _IArwControllerEventsV7_SinkHelper()
		{
			m_dwCookie = 0;
			m_CanaryFilesChangedDelegate = null;
		}
	}
	
	internal sealed partial class _IArwControllerEventsV7_EventProvider : IDisposable {
		/// <summary>
		/// Finds the connection point for this interface's id on first use. It fails if the
		/// container can no longer be reached.
		/// </summary>
		private void Init() {
			byte[] _IID = {
				253, 241, 117, 68, 30, 121, 235, 76, 183, 13,
				193, 22, 124, 86, 203, 225
			};
			Guid _uuid = new Guid(_IID);
			IConnectionPoint _connectionPoint;
			
			((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref _uuid, out _connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)_connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// With one event on this interface, the list holds only sinks for CanaryFilesChanged.
		/// </summary>
		public void add_CanaryFilesChanged(_IArwControllerEventsV7_CanaryFilesChangedEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IArwControllerEventsV7_SinkHelper _sinkHelper = new _IArwControllerEventsV7_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_CanaryFilesChangedDelegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// When the last canary sink is removed, the connection point is released and the next add
		/// runs Init again.
		/// </summary>
		public void remove_CanaryFilesChanged(_IArwControllerEventsV7_CanaryFilesChangedEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IArwControllerEventsV7_SinkHelper _sinkHelper = (_IArwControllerEventsV7_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_CanaryFilesChangedDelegate != null) && (_sinkHelper.m_CanaryFilesChangedDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Stores the container only as a weak reference and checks its type right away.
		/// </summary>
		public _IArwControllerEventsV7_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)container, false);
		}
    	#region IDisposable Support
        /// <summary>
        /// ReleaseSinks runs first, then any finalizer is suppressed.
        /// </summary>
        public void Dispose() { 
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
		#endregion
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
	public sealed partial class _IMWACControllerEvents_SinkHelper
	{ 
		
		/// <summary>
		/// The four delegates are independent. A sink created by one add method carries only one of
		/// them, so the other three callbacks on that sink do nothing.
		/// </summary>
		public void StateChangedCallback(int mwacState)
		{
			if (m_StateChangedCallbackDelegate != null)
				m_StateChangedCallbackDelegate(mwacState);
		}

		/// <summary>
		/// The four counts are passed through in the order the COM source supplies them, with no
		/// conversion.
		/// </summary>
		public void WebsiteBlockedCountCallback(int roundedCurrentMonthBlocks, int roundedTotalBlocks, int currentMonthBlocks, int totalBlocks)
		{
			if (m_WebsiteBlockedCountCallbackDelegate != null)
				m_WebsiteBlockedCountCallbackDelegate(roundedCurrentMonthBlocks, roundedTotalBlocks, currentMonthBlocks, totalBlocks);
		}

		/// <summary>
		/// All eight values are forwarded unchanged. The strings are whatever COM marshals, and
		/// nothing here checks them for null.
		/// </summary>
		public void WebsiteBlockedNotificationCallback(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException)
		{
			if (m_WebsiteBlockedNotificationCallbackDelegate != null)
				m_WebsiteBlockedNotificationCallbackDelegate(Blocked, BlockedURL, IPAddress, HostName, ProcessId, ProcessName, IsBrowser, IsException);
		}

		/// <summary>
		/// The enum arguments are passed as received, and no range check is made here.
		/// </summary>
		public void ExclusionsUpdated(_ExclusionEventType eventType, string exclusion, _MwacExclusionType exclusionType, string product)
		{
			if (m_ExclusionsUpdatedDelegate != null)
				m_ExclusionsUpdatedDelegate(eventType, exclusion, exclusionType, product);
		}
		
		/// <summary>
		/// All four delegates start null. Each provider add method fills exactly one of them.
		/// </summary>
		internal _IMWACControllerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangedCallbackDelegate = null;
			m_WebsiteBlockedCountCallbackDelegate = null;
			m_WebsiteBlockedNotificationCallbackDelegate = null;
			m_ExclusionsUpdatedDelegate = null;
		}
	}
	
	internal sealed partial class _IMWACControllerEvents_EventProvider : IDisposable {
		/// <summary>
		/// The four event kinds below share this one connection point and sink list.
		/// </summary>
		private void Init() {
			byte[] _IID = {
				102, 107, 24, 181, 61, 174, 196, 78, 185, 245,
				103, 236, 71, 134, 37, 190
			};
			Guid _uuid = new Guid(_IID);
			IConnectionPoint _connectionPoint;
			
			((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref _uuid, out _connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)_connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Advises a new sink that carries only the state delegate, although COM will call all four
		/// methods on it.
		/// </summary>
		public void add_StateChangedCallback(_IMWACControllerEvents_StateChangedCallbackEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IMWACControllerEvents_SinkHelper _sinkHelper = new _IMWACControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_StateChangedCallbackDelegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// The connection point is released only when the shared list empties, which requires that
		/// the sinks of all four event kinds have been removed.
		/// </summary>
		public void remove_StateChangedCallback(_IMWACControllerEvents_StateChangedCallbackEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IMWACControllerEvents_SinkHelper _sinkHelper = (_IMWACControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_StateChangedCallbackDelegate != null) && (_sinkHelper.m_StateChangedCallbackDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as the state callback: lazy Init, Advise, store the cookie, set the
		/// delegate and record the sink.
		/// </summary>
		public void add_WebsiteBlockedCountCallback(_IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IMWACControllerEvents_SinkHelper _sinkHelper = new _IMWACControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_WebsiteBlockedCountCallbackDelegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// The search checks only the count delegate. Sinks of other kinds in the shared list are
		/// skipped because their count delegate is null.
		/// </summary>
		public void remove_WebsiteBlockedCountCallback(_IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IMWACControllerEvents_SinkHelper _sinkHelper = (_IMWACControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_WebsiteBlockedCountCallbackDelegate != null) && (_sinkHelper.m_WebsiteBlockedCountCallbackDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Each registration costs one Advise on the shared connection point.
		/// </summary>
		public void add_WebsiteBlockedNotificationCallback(_IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IMWACControllerEvents_SinkHelper _sinkHelper = new _IMWACControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_WebsiteBlockedNotificationCallbackDelegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// Example: with one state sink and one notification sink, removing the notification
		/// handler removes index 1 when it was added second, and the state sink keeps the
		/// connection point alive.
		/// </summary>
		public void remove_WebsiteBlockedNotificationCallback(_IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IMWACControllerEvents_SinkHelper _sinkHelper = (_IMWACControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_WebsiteBlockedNotificationCallbackDelegate != null) && (_sinkHelper.m_WebsiteBlockedNotificationCallbackDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The exclusion handler is attached to its own sink like the other three kinds.
		/// </summary>
		public void add_ExclusionsUpdated(_IMWACControllerEvents_ExclusionsUpdatedEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IMWACControllerEvents_SinkHelper _sinkHelper = new _IMWACControllerEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_ExclusionsUpdatedDelegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// Removes at most one exclusion sink per call, the earliest added that matches.
		/// </summary>
		public void remove_ExclusionsUpdated(_IMWACControllerEvents_ExclusionsUpdatedEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IMWACControllerEvents_SinkHelper _sinkHelper = (_IMWACControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_ExclusionsUpdatedDelegate != null) && (_sinkHelper.m_ExclusionsUpdatedDelegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The container is held weakly, so if it is collected before the first add, Init cannot
		/// reach it.
		/// </summary>
		public _IMWACControllerEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)container, false);
		}
    	#region IDisposable Support
        /// <summary>
        /// ReleaseSinks runs, then any finalizer is suppressed.
        /// </summary>
        public void Dispose() { 
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
		#endregion
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
	public sealed partial class _IMWACControllerEventsV2_SinkHelper
	{ 
		
		/// <summary>
		/// Takes the same arguments as the first-version notification plus FormattedIPAddress, and
		/// forwards all nine unchanged.
		/// </summary>
		public void WebsiteBlockedNotificationCallbackV2(bool Blocked, string BlockedURL, string IPAddress, string HostName, int ProcessId, string ProcessName, bool IsBrowser, bool IsException, int FormattedIPAddress)
		{
			if (m_WebsiteBlockedNotificationCallbackV2Delegate != null)
				m_WebsiteBlockedNotificationCallbackV2Delegate(Blocked, BlockedURL, IPAddress, HostName, ProcessId, ProcessName, IsBrowser, IsException, FormattedIPAddress);
		}
		
		/// <summary>
		/// The delegate stays null until the provider assigns it after Advise.
		/// </summary>
		internal _IMWACControllerEventsV2_SinkHelper()
		{
			m_dwCookie = 0;
			m_WebsiteBlockedNotificationCallbackV2Delegate = null;
		}
	}
	
	internal sealed partial class _IMWACControllerEventsV2_EventProvider : IDisposable {
		/// <summary>
		/// Asks the container for this interface's connection point by its own sixteen-byte id.
		/// </summary>
		private void Init() {
			byte[] _IID = {
				247, 12, 77, 1, 201, 172, 4, 64, 185, 153,
				123, 219, 170, 210, 116, 183
			};
			Guid _uuid = new Guid(_IID);
			IConnectionPoint _connectionPoint;
			
			((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref _uuid, out _connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)_connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call advises another sink. Duplicate handlers therefore receive duplicate
		/// notifications.
		/// </summary>
		public void add_WebsiteBlockedNotificationCallbackV2(_IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint == null) {
					Init();
				}
				_IMWACControllerEventsV2_SinkHelper _sinkHelper = new _IMWACControllerEventsV2_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(_sinkHelper, out dwCookie);
				_sinkHelper.m_dwCookie = dwCookie;
				_sinkHelper.m_WebsiteBlockedNotificationCallbackV2Delegate = handler;
				m_aEventSinkHelpers.Add(_sinkHelper);
			}
		}
		/// <summary>
		/// After the only sink is removed, the connection point is released and both fields are set
		/// to null together.
		/// </summary>
		public void remove_WebsiteBlockedNotificationCallbackV2(_IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						_IMWACControllerEventsV2_SinkHelper _sinkHelper = (_IMWACControllerEventsV2_SinkHelper)m_aEventSinkHelpers[index];
						if ((_sinkHelper.m_WebsiteBlockedNotificationCallbackV2Delegate != null) && (_sinkHelper.m_WebsiteBlockedNotificationCallbackV2Delegate.Equals(handler))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(_sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The container must implement IConnectionPointContainer, and it is held only weakly.
		/// </summary>
		public _IMWACControllerEventsV2_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)container, false);
		}
    	#region IDisposable Support
        /// <summary>
        /// Sinks are released before any finalizer is suppressed.
        /// </summary>
        public void Dispose() { 
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
		#endregion
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
	public sealed partial class _IMWACControllerEventsV3_SinkHelper
	{ 
		
		/// <summary>
		/// Forwards the status value as received, and only when a handler is attached.
		/// </summary>
		public void StatusChangedCallback(int mwacStatus)
		{
			if (m_StatusChangedCallbackDelegate != null)
				m_StatusChangedCallbackDelegate(mwacStatus);
		}
		
		/// <summary>
		/// Starts with a zero cookie and a null delegate, like every other sink helper.
		/// </summary>
		internal _IMWACControllerEventsV3_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusChangedCallbackDelegate = null;
		}
	}
}
