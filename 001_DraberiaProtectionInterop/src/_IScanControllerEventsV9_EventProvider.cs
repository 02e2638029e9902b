/*
 * Connects COM connection-point events from a scan controller and a scanner to .NET delegates.
 * Each event provider keeps a weak reference to the COM object that serves as connection-point
 * container. When the first handler is added, the provider looks up the connection point for its
 * event interface. It then advises one sink helper per added delegate and keeps those sinks, with
 * their cookies, in a list. The event source calls the sink helpers, and each sink forwards the
 * call to the one delegate it holds; removing the last handler unadvises it and releases the
 * connection point, so the next add looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Draberia.Protection.Interop
{
	internal sealed partial class _IScanControllerEventsV9_EventProvider : IDisposable
	{
		/// <summary>
		/// Looks up the connection point for this interface on the container and starts an empty
		/// sink list. Each add method calls this under the lock whenever m_ConnectionPoint is null,
		/// including after the last handler was removed. The weak reference does not keep the
		/// container alive, so the container must still be reachable when this runs.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            // Interface identifier passed to FindConnectionPoint; the Guid byte-array constructor
            // reads the first eight bytes little-endian within their groups.
            aGUID2 = new System.Guid(new byte[] {0xDF, 0xA9, 0xE6, 0x94, 0xAB, 0x4A, 0xE7, 0x48, 0x8A, 0x94, 0x65, 0xCA, 0x24, 0x81, 0xD1, 0xF6 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			// In the code here, the sink list and the connection point are set together and
			// cleared together, so an add always finds both present after this call.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Subscribes a delegate by advising a new sink of its own. Adding the same delegate twice
		/// gives two sinks and two cookies, and the delegate then runs twice per event.
		/// </summary>
		public void add_EnableDDSIGMalformedDetectionsOptionChanged(_IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				// Taking the lock through the ref flag lets the finally block exit only if the
				// lock was really acquired. Add and remove share this lock on the provider
				// instance, so the list and the connection point change under one lock.
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV9_SinkHelper aSink = new _IScanControllerEventsV9_SinkHelper(); 
				int dwCookie = 0; 

				// Advise returns the cookie that identifies this subscription, and Unadvise needs
				// it later. The source may call the sink before the delegate below is set; such a
				// call finds a null delegate and does nothing.
				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnableDDSIGMalformedDetectionsOptionChangedDelegate = Delegate;
				// If Advise throws, the sink never reaches the list, so the list holds only
				// advised sinks.
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Removes the first sink whose delegate equals the given one and unadvises its cookie, so
		/// one call ends at most one subscription. A delegate that was never added, or a call made
		/// before any add, changes nothing.
		/// </summary>
		public void remove_EnableDDSIGMalformedDetectionsOptionChanged(_IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					// The count is read before removal. The loop breaks right after RemoveAt, so
					// the shrinking list never lets the index run past its end.
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV9_SinkHelper aSink = (_IScanControllerEventsV9_SinkHelper)m_aEventSinkHelpers[i];
						// Delegate equality compares target and method, so a separately built
						// delegate for the same instance method matches the one that was added.
						if((aSink.m_EnableDDSIGMalformedDetectionsOptionChangedDelegate != null) && aSink.m_EnableDDSIGMalformedDetectionsOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							// nCount is the size before removal, so 1 means the list is now empty.
							// Example: with sinks A and B, removing B sees nCount 2 and keeps the
							// connection point. Then removing A sees nCount 1, so the connection
							// point is released and both fields are nulled, and the next add runs
							// Init again.
							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		/// <summary>
		/// Keeps only a weak reference to the container. The cast makes construction throw at once
		/// if the object does not implement IConnectionPointContainer.
		/// </summary>
		public _IScanControllerEventsV9_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		/// <summary>
		/// Hands teardown of the remaining sinks to ReleaseSinks, then tells the runtime not to
		/// finalize this object.
		/// </summary>
		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScanControllerEventsV10_SinkHelper : _IScanControllerEventsV10
	{
		/// <summary>
		/// The event source calls this method. It forwards the call only if this sink was advised
		/// for this event; otherwise the field is null and the call is ignored.
		/// </summary>
		public void EnableDDSIGAggressiveModeOptionChanged(bool bZZEnabled) {
			if(m_EnableDDSIGAggressiveModeOptionChangedDelegate != null) {
				m_EnableDDSIGAggressiveModeOptionChangedDelegate(bZZEnabled);
				return;
			}
		}
		public void EnableDDSGoodwareClassificationsOptionChanged(bool bZZEnabled) {
			if(m_EnableDDSGoodwareClassificationsOptionChangedDelegate != null) {
				m_EnableDDSGoodwareClassificationsOptionChangedDelegate(bZZEnabled);
				return;
			}
		}
		public void EnableIGFiltersOverrideOptionChanged(bool bZZEnabled) {
			if(m_EnableIGFiltersOverrideOptionChangedDelegate != null) {
				m_EnableIGFiltersOverrideOptionChangedDelegate(bZZEnabled);
				return;
			}
		}
		/// <summary>
		/// Only the providers in this assembly can create sinks. Every delegate field starts null,
		/// and the add method that creates a sink fills exactly one of them.
		/// </summary>
		internal _IScanControllerEventsV10_SinkHelper() { m_dwCookie = 0; m_EnableDDSIGAggressiveModeOptionChangedDelegate = null; m_EnableDDSGoodwareClassificationsOptionChangedDelegate = null; m_EnableIGFiltersOverrideOptionChangedDelegate = null; }
	}
	internal sealed partial class _IScanControllerEventsV10_EventProvider : IDisposable
	{
		/// <summary>
		/// One connection point and one sink list serve all three events of this interface.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            aGUID2 = new System.Guid(new byte[] {0xE5, 0x65, 0x20, 0xB3, 0x9E, 0x18, 0x5F, 0x4C, 0xAA, 0x59, 0x32, 0xA1, 0x58, 0xBA, 0xF5, 0xB7 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each of the three add methods advises its own sink on the shared connection point. The
		/// sink's other two event methods stay no-ops because their delegates remain null.
		/// </summary>
		public void add_EnableDDSIGAggressiveModeOptionChanged(_IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV10_SinkHelper aSink = new _IScanControllerEventsV10_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnableDDSIGAggressiveModeOptionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		public void remove_EnableDDSIGAggressiveModeOptionChanged(_IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV10_SinkHelper aSink = (_IScanControllerEventsV10_SinkHelper)m_aEventSinkHelpers[i];
						// The null check skips sinks advised for the other two events, so only
						// sinks for this event can match.
						if((aSink.m_EnableDDSIGAggressiveModeOptionChangedDelegate != null) && aSink.m_EnableDDSIGAggressiveModeOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							// The count includes sinks for all three events. The connection point
							// is released only when the last handler of any of the three is
							// removed.
							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Works like the other add methods here, storing the delegate in the
		/// goodware-classifications field of a new sink.
		/// </summary>
		public void add_EnableDDSGoodwareClassificationsOptionChanged(_IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV10_SinkHelper aSink = new _IScanControllerEventsV10_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnableDDSGoodwareClassificationsOptionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Matches only sinks whose goodware-classifications delegate is set; releasing the
		/// connection point still depends on the total count across all three events.
		/// </summary>
		public void remove_EnableDDSGoodwareClassificationsOptionChanged(_IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV10_SinkHelper aSink = (_IScanControllerEventsV10_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_EnableDDSGoodwareClassificationsOptionChangedDelegate != null) && aSink.m_EnableDDSGoodwareClassificationsOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Advises a separate sink that carries only the IG filters override delegate.
		/// </summary>
		public void add_EnableIGFiltersOverrideOptionChanged(_IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV10_SinkHelper aSink = new _IScanControllerEventsV10_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnableIGFiltersOverrideOptionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Ends at most one IG filters override subscription per call; sinks of the other two
		/// events are left in place.
		/// </summary>
		public void remove_EnableIGFiltersOverrideOptionChanged(_IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV10_SinkHelper aSink = (_IScanControllerEventsV10_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_EnableIGFiltersOverrideOptionChangedDelegate != null) && aSink.m_EnableIGFiltersOverrideOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		/// <summary>
		/// Holds the container only weakly, as the other providers do; no lookup happens until the
		/// first add.
		/// </summary>
		public _IScanControllerEventsV10_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		/// <summary>
		/// Cleanup goes through ReleaseSinks, as in the other providers.
		/// </summary>
		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScanControllerEventsV11_SinkHelper : _IScanControllerEventsV11
	{
		/// <summary>
		/// Calls the stored delegate with the flag when one is set, and otherwise does nothing.
		/// </summary>
		public void EnhanceShurikenAnomalyDetectionOptionChanged(bool bZZEnabled) {
			if(m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate != null) {
				m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate(bZZEnabled);
				return;
			}
		}
		/// <summary>
		/// Starts with no delegate and no cookie; the add method fills both after Advise.
		/// </summary>
		internal _IScanControllerEventsV11_SinkHelper() { m_dwCookie = 0; m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate = null; }
	}
	internal sealed partial class _IScanControllerEventsV11_EventProvider : IDisposable
	{
		/// <summary>
		/// Runs lazily on the first add, or again after the last handler was removed.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            aGUID2 = new System.Guid(new byte[] {0xCD, 0x77, 0xDF, 0xBA, 0xCE, 0xEC, 0x36, 0x4B, 0x88, 0xFF, 0x6A, 0x28, 0x04, 0xFF, 0xE3, 0x07 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises a new sink, so equal delegates added twice both receive events.
		/// </summary>
		public void add_EnhanceShurikenAnomalyDetectionOptionChanged(_IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV11_SinkHelper aSink = new _IScanControllerEventsV11_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Only the first matching sink is removed; when it was the last one, the connection point
		/// is released and the fields are nulled for the next Init.
		/// </summary>
		public void remove_EnhanceShurikenAnomalyDetectionOptionChanged(_IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV11_SinkHelper aSink = (_IScanControllerEventsV11_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate != null) && aSink.m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							// A count of 1 before removal means the list is now empty.
							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		public _IScanControllerEventsV11_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScanControllerEventsV12_SinkHelper : _IScanControllerEventsV12
	{
		/// <summary>
		/// Does nothing unless this sink was advised with a delegate for this event.
		/// </summary>
		public void EnableAMETestingModeOptionChanged(bool bZZEnabled) {
			if(m_EnableAMETestingModeOptionChangedDelegate != null) {
				m_EnableAMETestingModeOptionChangedDelegate(bZZEnabled);
				return;
			}
		}
		/// <summary>
		/// Both fields start cleared; the provider sets the cookie before the delegate.
		/// </summary>
		internal _IScanControllerEventsV12_SinkHelper() { m_dwCookie = 0; m_EnableAMETestingModeOptionChangedDelegate = null; }
	}
	internal sealed partial class _IScanControllerEventsV12_EventProvider : IDisposable
	{
		/// <summary>
		/// Same lazy lookup as the other providers, keyed by this interface's identifier.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            aGUID2 = new System.Guid(new byte[] {0x6D, 0x8E, 0x96, 0xF3, 0xD5, 0x3F, 0x07, 0x47, 0xA5, 0xA8, 0x4E, 0x8C, 0x3C, 0x04, 0x20, 0x62 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Init runs under the lock, so concurrent first adds cannot look up the connection point
		/// twice.
		/// </summary>
		public void add_EnableAMETestingModeOptionChanged(_IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV12_SinkHelper aSink = new _IScanControllerEventsV12_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_EnableAMETestingModeOptionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Removing a delegate that was never added leaves the connection point and list untouched.
		/// </summary>
		public void remove_EnableAMETestingModeOptionChanged(_IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV12_SinkHelper aSink = (_IScanControllerEventsV12_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_EnableAMETestingModeOptionChangedDelegate != null) && aSink.m_EnableAMETestingModeOptionChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		public _IScanControllerEventsV12_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScanControllerEventsV13_SinkHelper : _IScanControllerEventsV13
	{
		/// <summary>
		/// Passes all ten arguments unchanged and in the same order. The last-scanned date arrives
		/// as a string, while the next scheduled date arrives as a DateTime.
		/// </summary>
		public void ScheduledScanNotificationV5(_ScheduledScanEventType eType, int nLastScanStatus, string strLastScannedDate, _ScanType lLastScanType, System.DateTime strNextScheduledScanDate, _ScheduleFrequency lNextScanType, int lRecurringDaySetting, bool bIsScanMissed, bool bNeedsUpdate, int lLastSuccessfullScan) {
			if(m_ScheduledScanNotificationV5Delegate != null) {
				m_ScheduledScanNotificationV5Delegate(eType, nLastScanStatus, strLastScannedDate, lLastScanType, strNextScheduledScanDate, lNextScanType, lRecurringDaySetting, bIsScanMissed, bNeedsUpdate, lLastSuccessfullScan);
				return;
			}
		}
		/// <summary>
		/// All fields start cleared until the provider advises this sink.
		/// </summary>
		internal _IScanControllerEventsV13_SinkHelper() { m_dwCookie = 0; m_ScheduledScanNotificationV5Delegate = null; }
	}
	internal sealed partial class _IScanControllerEventsV13_EventProvider : IDisposable
	{
		/// <summary>
		/// Looks up the connection point for this interface the first time a handler is added.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            aGUID2 = new System.Guid(new byte[] {0xB6, 0xBB, 0xBA, 0x36, 0x84, 0x61, 0xEC, 0x44, 0x81, 0x09, 0x76, 0xCB, 0xF5, 0x22, 0xC9, 0xEF });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The cookie is stored on the sink because the remove method needs it for Unadvise.
		/// </summary>
		public void add_ScheduledScanNotificationV5(_IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV13_SinkHelper aSink = new _IScanControllerEventsV13_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_ScheduledScanNotificationV5Delegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// The lookup is linear over the sinks, and the first equal delegate wins.
		/// </summary>
		public void remove_ScheduledScanNotificationV5(_IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV13_SinkHelper aSink = (_IScanControllerEventsV13_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_ScheduledScanNotificationV5Delegate != null) && aSink.m_ScheduledScanNotificationV5Delegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		public _IScanControllerEventsV13_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScanControllerEventsV14_SinkHelper : _IScanControllerEventsV14
	{
		/// <summary>
		/// Forwards which feature changed, together with its new state, to the stored delegate.
		/// </summary>
		public void ScanFeatureEnabledChanged(_ScanFeature lScanFeature, bool bZZEnabled) {
			if(m_ScanFeatureEnabledChangedDelegate != null) {
				m_ScanFeatureEnabledChangedDelegate(lScanFeature, bZZEnabled);
				return;
			}
		}
		/// <summary>
		/// Starts cleared until the provider sets the cookie and the delegate.
		/// </summary>
		internal _IScanControllerEventsV14_SinkHelper() { m_dwCookie = 0; m_ScanFeatureEnabledChangedDelegate = null; }
	}
	internal sealed partial class _IScanControllerEventsV14_EventProvider : IDisposable
	{
		/// <summary>
		/// Runs under the caller's lock and leaves the sink list empty.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint aCP1 = null; 
			Guid aGUID2;
            aGUID2 = new System.Guid(new byte[] {0x90, 0x6B, 0x22, 0xAA, 0xFF, 0xF6, 0x18, 0x46, 0x8A, 0xE6, 0x11, 0x14, 0xE8, 0x2C, 0xB1, 0x62 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref aGUID2, out aCP1);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aCP1;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adds one sink per call, including when the delegate is already subscribed.
		/// </summary>
		public void add_ScanFeatureEnabledChanged(_IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);
				if(m_ConnectionPoint == null) Init(); 
				_IScanControllerEventsV14_SinkHelper aSink = new _IScanControllerEventsV14_SinkHelper(); 
				int dwCookie = 0; 

				m_ConnectionPoint.Advise(aSink, out dwCookie);
				aSink.m_dwCookie = dwCookie;
				aSink.m_ScanFeatureEnabledChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(aSink);

			} finally { if(fLockTaken) Monitor.Exit(this); }
		}
		/// <summary>
		/// Unadvises and drops one matching sink; when it was the last one, the connection point is
		/// released.
		/// </summary>
		public void remove_ScanFeatureEnabledChanged(_IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler Delegate) {
			bool fLockTaken = false; 
			try {
				Monitor.Enter(this, ref fLockTaken);

				if(m_aEventSinkHelpers != null) {
					int nCount = m_aEventSinkHelpers.Count; 
					for(int i = 0; i < nCount; i++) {
						_IScanControllerEventsV14_SinkHelper aSink = (_IScanControllerEventsV14_SinkHelper)m_aEventSinkHelpers[i];
						if((aSink.m_ScanFeatureEnabledChangedDelegate != null) && aSink.m_ScanFeatureEnabledChangedDelegate.Equals(Delegate)) {

							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);

							if(nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null; 
							}
							break; 
						}
					}
				}
			} finally { if(fLockTaken) Monitor.Exit(this); }
		}

		public _IScanControllerEventsV14_EventProvider (object objWithConnectionPointContainer) { 
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnectionPointContainer);
		}

		public void Dispose() {
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IScannerEvents_SinkHelper
	{
		/// <summary>
		/// Forwards detection details unchanged. If no threat-detected delegate is set on this
		/// sink, the call has no effect.
		/// </summary>
		public void ThreatDetectedCallback(int detectionID, string threatName, int actionTaken, string threatInfo, _ScanObjectType objectType, uint processID, string filePath, string fileName) {
			if(m_ThreatDetectedCallbackDelegate != null) {
				m_ThreatDetectedCallbackDelegate(detectionID, threatName, actionTaken, threatInfo, objectType, processID, filePath, fileName);
				return;
			}
		}
		/// <summary>
		/// Forwards the new scan state only if this sink holds a state-changed delegate.
		/// </summary>
		public void ScanStateChangedCallback(_ScanState ScanState) {
			if(m_ScanStateChangedCallbackDelegate != null) {
				m_ScanStateChangedCallbackDelegate(ScanState);
				return;
			}
		}
		/// <summary>
		/// Passes the progress counters and the current file name straight to the delegate, doing
		/// no checks or conversions.
		/// </summary>
		public void ScanProgressCallback(_ScanPhase ScanPhase, uint FilesScanned, uint ThreatsFound, bool IsCurrentFileInArchive, int CurrentFileIndex, string CurrentFileName) {
			if(m_ScanProgressCallbackDelegate != null) {
				m_ScanProgressCallbackDelegate(ScanPhase, FilesScanned, ThreatsFound, IsCurrentFileInArchive, CurrentFileIndex, CurrentFileName);
				return;
			}
		}
		/// <summary>
		/// A sink starts with all three delegates null, so each callback does nothing until its
		/// field is set.
		/// </summary>
		internal _IScannerEvents_SinkHelper() { m_dwCookie = 0; m_ThreatDetectedCallbackDelegate = null; m_ScanStateChangedCallbackDelegate = null; m_ScanProgressCallbackDelegate = null; }
	}
}
