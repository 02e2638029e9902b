// The halves of the event provider and sink helper partial classes: the fields, base
// interfaces and event accessors their other halves use.
namespace Draberia.Protection.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed partial class _IAEControllerEvents_SinkHelper : _IAEControllerEvents
    {
        /// <summary>
        /// Token the connection point handed back when this sink was advised. ReleaseSinks passes
        /// it to Unadvise, so each advised sink carries its own value; sinks holding cookies 1 and
        /// 2 are disconnected by Unadvise(1) and Unadvise(2).
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate slot per event of _IAEControllerEvents, nine in all. Each slot has its own
        /// handler delegate type, so a handler for one event cannot be stored in another's slot.
        /// </summary>
        public _IAEControllerEvents_StateChangedEventHandler m_StateChangedDelegate;
        public _IAEControllerEvents_OptionChangedEventHandler m_OptionChangedDelegate;
        public _IAEControllerEvents_AppInjectedNotificationEventHandler m_AppInjectedNotificationDelegate;
        public _IAEControllerEvents_ExploitBlockNotificationEventHandler m_ExploitBlockNotificationDelegate;
        public _IAEControllerEvents_ExclusionNotificationEventHandler m_ExclusionNotificationDelegate;
        public _IAEControllerEvents_ExploitListNotificationEventHandler m_ExploitListNotificationDelegate;
        public _IAEControllerEvents_ProtectedAppNotificationEventHandler m_ProtectedAppNotificationDelegate;
        public _IAEControllerEvents_BlockCountNofiticationEventHandler m_BlockCountNofiticationDelegate;
        public _IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler m_DoCollectBrowserCacheFilesDelegate;
    }

    internal sealed partial class _IAEControllerEvents_EventProvider : _IAEControllerEvents_Event
    {
        /// <summary>
        /// A WeakReference does not keep its target from being collected, so holding the container
        /// here does not extend its lifetime.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// An untyped list of sink helpers. ReleaseSinks casts every element to
        /// _IAEControllerEvents_SinkHelper, so any other object added here makes that loop throw.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Also serves as the released flag: ReleaseSinks returns at once while this is null, and
        /// sets it to null when done.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Implemented explicitly, so StateChanged is reachable only through a
        /// _IAEControllerEvents_Event reference, and += and -= on that reference run the accessors
        /// below.
        /// </summary>
        event _IAEControllerEvents_StateChangedEventHandler _IAEControllerEvents_Event.StateChanged
        {
            // Passes value to add_StateChanged as received; C# runs a custom add accessor even for
            // += null.
            add { add_StateChanged(value); }
            remove { remove_StateChanged(value); }
        }
        /// <summary>
        /// The remaining eight events repeat this forwarding, each to its own add_ and remove_ pair
        /// named after the event.
        /// </summary>
        event _IAEControllerEvents_OptionChangedEventHandler _IAEControllerEvents_Event.OptionChanged
        {
            add { add_OptionChanged(value); }
            remove { remove_OptionChanged(value); }
        }
        event _IAEControllerEvents_AppInjectedNotificationEventHandler _IAEControllerEvents_Event.AppInjectedNotification
        {
            add { add_AppInjectedNotification(value); }
            remove { remove_AppInjectedNotification(value); }
        }
        event _IAEControllerEvents_ExploitBlockNotificationEventHandler _IAEControllerEvents_Event.ExploitBlockNotification
        {
            add { add_ExploitBlockNotification(value); }
            remove { remove_ExploitBlockNotification(value); }
        }
        event _IAEControllerEvents_ExclusionNotificationEventHandler _IAEControllerEvents_Event.ExclusionNotification
        {
            add { add_ExclusionNotification(value); }
            remove { remove_ExclusionNotification(value); }
        }
        event _IAEControllerEvents_ExploitListNotificationEventHandler _IAEControllerEvents_Event.ExploitListNotification
        {
            add { add_ExploitListNotification(value); }
            remove { remove_ExploitListNotification(value); }
        }
        event _IAEControllerEvents_ProtectedAppNotificationEventHandler _IAEControllerEvents_Event.ProtectedAppNotification
        {
            add { add_ProtectedAppNotification(value); }
            remove { remove_ProtectedAppNotification(value); }
        }
        /// <summary>
        /// The member name BlockCountNofitication must match the interface letter for letter here
        /// and in both forwarded method names; changing the spelling in one place breaks the
        /// explicit implementation.
        /// </summary>
        event _IAEControllerEvents_BlockCountNofiticationEventHandler _IAEControllerEvents_Event.BlockCountNofitication
        {
            add { add_BlockCountNofitication(value); }
            remove { remove_BlockCountNofitication(value); }
        }
        event _IAEControllerEvents_DoCollectBrowserCacheFilesEventHandler _IAEControllerEvents_Event.DoCollectBrowserCacheFiles
        {
            add { add_DoCollectBrowserCacheFiles(value); }
            remove { remove_DoCollectBrowserCacheFiles(value); }
        }
        /// <summary>
        /// Runs on the finalizer thread once the provider is unreachable, so sinks still advised at
        /// that point are unadvised without any explicit call.
        /// </summary>
        ~_IAEControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Null either because no connection point was ever stored or because an earlier call
            // already released it. Either way there is nothing to unadvise, and the sink list is
            // left untouched.
            if (m_ConnectionPoint == null)
                return;
            // One try covers both the loop and the release. If Unadvise throws on the second of
            // three sinks, the third stays advised and ReleaseComObject is skipped.
            try
            {
                // foreach casts every element to the sink helper type. A wrong element type throws
                // InvalidCastException, and a null list throws NullReferenceException; the catch
                // below takes both.
                foreach (_IAEControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Comes after the loop because Unadvise needs the connection point's runtime
                // callable wrapper still live. This call lowers that wrapper's reference count.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Sits outside the try, so it runs on success and failure alike. From then on the
            // guard at the top turns any later call into a no-op, which lets the finalizer run
            // after an explicit release.
            m_ConnectionPoint = null;
            // Drops the list, and with it this provider's references to its sink helpers.
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IAEControllerEventsV2_SinkHelper : _IAEControllerEventsV2
    {
        /// <summary>
        /// Cookie for this sink's connection on the V2 connection point. Its value is unrelated to
        /// any V1 sink's cookie, because each connection point issues its own.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// V2 declares only StatusChanged, so this is the sink's single handler slot.
        /// </summary>
        public _IAEControllerEventsV2_StatusChangedEventHandler m_StatusChangedDelegate;
    }

    internal sealed partial class _IAEControllerEventsV2_EventProvider : _IAEControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Every entry is unadvised once, by its own cookie; an entry listed twice would be
        /// unadvised twice.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// The only V2 event. With explicit implementation the provider exposes no public
        /// StatusChanged member, and subscribers need a _IAEControllerEventsV2_Event reference.
        /// </summary>
        event _IAEControllerEventsV2_StatusChangedEventHandler _IAEControllerEventsV2_Event.StatusChanged
        {
            add { add_StatusChanged(value); }
            remove { remove_StatusChanged(value); }
        }
        /// <summary>
        /// Same release on finalization as the V1 provider, over this provider's own connection
        /// point and sink list.
        /// </summary>
        ~_IAEControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // The check looks only at the connection point, so a second call returns here even
            // though the list field was already nulled.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Cookies are sent in list order. The loop itself does not change the list, and it
                // must not: changing an ArrayList during foreach throws InvalidOperationException.
                foreach (_IAEControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Forgets the connection point whether or not the try completed, so a failed release
            // is never retried.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IAEControllerEventsV3_SinkHelper : _IAEControllerEventsV3
    {
        /// <summary>
        /// Identifies this V3 sink to Unadvise. It means something only to the connection point
        /// that issued it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ExploitBlockNotificationV2, the V3 interface's only event.
        /// </summary>
        public _IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler m_ExploitBlockNotificationV2Delegate;
    }

    internal sealed partial class _IAEControllerEventsV3_EventProvider : _IAEControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// The event name ends in V2 while its interface ends in V3. The accessor has to name the
        /// interface's member exactly, so neither suffix can be changed here alone.
        /// </summary>
        event _IAEControllerEventsV3_ExploitBlockNotificationV2EventHandler _IAEControllerEventsV3_Event.ExploitBlockNotificationV2
        {
            add { add_ExploitBlockNotificationV2(value); }
            remove { remove_ExploitBlockNotificationV2(value); }
        }
        /// <summary>
        /// The CLR runs a finalizer once unless the object is registered for finalization again, so
        /// this path releases at most once; explicit calls rely on the null guard instead.
        /// </summary>
        ~_IAEControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The empty catch keeps any exception inside ReleaseSinks. This method runs from the
            // finalizer, and an exception escaping a finalizer ends the process in .NET.
            try
            {
                foreach (_IAEControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Marshal.ReleaseComObject returns the wrapper's remaining reference count, which
                // is ignored here. If other code still holds the same wrapper, it stays usable
                // there until its own release.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try whatever happened inside it, so the guard above always sees
            // null on the next call.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IAEControllerEventsV4_SinkHelper : _IAEControllerEventsV4
    {
        public int m_dwCookie;
        /// <summary>
        /// Slot for ExploitBlockNotificationV3, typed by its own delegate and distinct from the V1
        /// and V3-interface exploit-block handlers.
        /// </summary>
        public _IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler m_ExploitBlockNotificationV3Delegate;
    }

    internal sealed partial class _IAEControllerEventsV4_EventProvider : _IAEControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point every listed sink was advised on. Releasing it before the loop
        /// would leave Unadvise calling through a released wrapper, which is why ReleaseSinks
        /// releases it last.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of the V4 interface's single event; += and -= through
        /// _IAEControllerEventsV4_Event land on the accessors below.
        /// </summary>
        event _IAEControllerEventsV4_ExploitBlockNotificationV3EventHandler _IAEControllerEventsV4_Event.ExploitBlockNotificationV3
        {
            add { add_ExploitBlockNotificationV3(value); }
            remove { remove_ExploitBlockNotificationV3(value); }
        }
        /// <summary>
        /// Covers sinks that are still connected when the provider becomes unreachable.
        /// </summary>
        ~_IAEControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // If this is null while sinks are still listed, they are not unadvised here, because
            // the check looks only at the connection point.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // With sinks holding cookies 7 and 9, the loop calls Unadvise(7) and then
                // Unadvise(9), in list order.
                foreach (_IAEControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            m_ConnectionPoint = null;
            // Nulled last, after the connection point, so both fields end up null whether the try
            // completed or not.
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IAEControllerEventsV5_SinkHelper : _IAEControllerEventsV5
    {
        public int m_dwCookie;
        /// <summary>
        /// Slot for StartupComplete, the only event the V5 interface declares.
        /// </summary>
        public _IAEControllerEventsV5_StartupCompleteEventHandler m_StartupCompleteDelegate;
    }

    internal sealed partial class _IAEControllerEventsV5_EventProvider : _IAEControllerEventsV5_Event
    {
        /// <summary>
        /// Weakly held. Reading it goes through Target, which becomes null once the container has
        /// been collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Maps StartupComplete to add_StartupComplete and remove_StartupComplete. This handler
        /// type belongs to the AE interface and differs from the clean controller's StartupComplete
        /// handler.
        /// </summary>
        event _IAEControllerEventsV5_StartupCompleteEventHandler _IAEControllerEventsV5_Event.StartupComplete
        {
            add { add_StartupComplete(value); }
            remove { remove_StartupComplete(value); }
        }
        ~_IAEControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Each sink is unadvised with the cookie stored on it, not with its position, so
                // list order does not decide which connection closes.
                foreach (_IAEControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Because this assignment follows the try, a connection point whose release threw is
            // still forgotten, and the provider will not attempt the release again.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEvents_SinkHelper : _IArwControllerEvents
    {
        /// <summary>
        /// Cookie for this ARW sink, the value ReleaseSinks hands to Unadvise.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Four handler slots, one per event of _IArwControllerEvents: state change, threat
        /// detection, exclusion updates and detection count.
        /// </summary>
        public _IArwControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate;
        public _IArwControllerEvents_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate;
        public _IArwControllerEvents_ExclusionsUpdatedEventHandler m_ExclusionsUpdatedDelegate;
        public _IArwControllerEvents_DetectionCountCallbackEventHandler m_DetectionCountCallbackDelegate;
    }

    internal sealed partial class _IArwControllerEvents_EventProvider : _IArwControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// ArrayList stores plain object references, so the cast in ReleaseSinks is checked at run
        /// time, not at compile time.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation: the provider type, which is internal, shows no
        /// StateChangedCallback member of its own, and callers go through
        /// _IArwControllerEvents_Event.
        /// </summary>
        event _IArwControllerEvents_StateChangedCallbackEventHandler _IArwControllerEvents_Event.StateChangedCallback
        {
            // value goes to add_StateChangedCallback as received, null included.
            add { add_StateChangedCallback(value); }
            // -= on the interface lands here, and the delegate goes to remove_StateChangedCallback
            // unchanged.
            remove { remove_StateChangedCallback(value); }
        }
        /// <summary>
        /// ThreatDetectedCallback, ExclusionsUpdated and DetectionCountCallback forward the same
        /// way, each to its own method pair.
        /// </summary>
        event _IArwControllerEvents_ThreatDetectedCallbackEventHandler _IArwControllerEvents_Event.ThreatDetectedCallback
        {
            add { add_ThreatDetectedCallback(value); }
            remove { remove_ThreatDetectedCallback(value); }
        }
        event _IArwControllerEvents_ExclusionsUpdatedEventHandler _IArwControllerEvents_Event.ExclusionsUpdated
        {
            add { add_ExclusionsUpdated(value); }
            remove { remove_ExclusionsUpdated(value); }
        }
        event _IArwControllerEvents_DetectionCountCallbackEventHandler _IArwControllerEvents_Event.DetectionCountCallback
        {
            add { add_DetectionCountCallback(value); }
            remove { remove_DetectionCountCallback(value); }
        }
        /// <summary>
        /// Runs during garbage collection on the finalizer thread, not on the thread that
        /// subscribed.
        /// </summary>
        ~_IArwControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returning here also keeps the loop from running over a list that an earlier call
            // already nulled.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // foreach over a null m_aEventSinkHelpers would throw; that can only happen here
                // while m_ConnectionPoint is still set, and the catch then skips the release.
                foreach (_IArwControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Reached only if every Unadvise returned without throwing.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled whether the try completed or not, which keeps ReleaseSinks from running
            // twice.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV2_SinkHelper : _IArwControllerEventsV2
    {
        /// <summary>
        /// The cookie for a V2 ARW sink, issued by the V2 connection point.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ThreatDetectedCallbackEx, the single V2 event.
        /// </summary>
        public _IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler m_ThreatDetectedCallbackExDelegate;
    }

    internal sealed partial class _IArwControllerEventsV2_EventProvider : _IArwControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds only V2 sink helpers; the loop below casts to _IArwControllerEventsV2_SinkHelper.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards ThreatDetectedCallbackEx subscriptions to add_ThreatDetectedCallbackEx and
        /// unsubscriptions to remove_ThreatDetectedCallbackEx.
        /// </summary>
        event _IArwControllerEventsV2_ThreatDetectedCallbackExEventHandler _IArwControllerEventsV2_Event.ThreatDetectedCallbackEx
        {
            add { add_ThreatDetectedCallbackEx(value); }
            remove { remove_ThreatDetectedCallbackEx(value); }
        }
        /// <summary>
        /// Releases whatever this V2 provider still holds when it is collected.
        /// </summary>
        ~_IArwControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The catch that follows discards the exception entirely, so a failed Unadvise leaves
            // no trace in the caller or in the finalizer.
            try
            {
                // One Unadvise per listed sink; an empty list skips straight to the release.
                foreach (_IArwControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Clearing this field is what makes a later call to ReleaseSinks return at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV3_SinkHelper : _IArwControllerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for StatusChangedCallback. It is separate from the V1 StateChangedCallback, which
        /// has a different name and handler type.
        /// </summary>
        public _IArwControllerEventsV3_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate;
    }

    internal sealed partial class _IArwControllerEventsV3_EventProvider : _IArwControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// The single V3 event, mapped to add_StatusChangedCallback and
        /// remove_StatusChangedCallback.
        /// </summary>
        event _IArwControllerEventsV3_StatusChangedCallbackEventHandler _IArwControllerEventsV3_Event.StatusChangedCallback
        {
            add { add_StatusChangedCallback(value); }
            remove { remove_StatusChangedCallback(value); }
        }
        /// <summary>
        /// Called by the runtime only, never directly; ReleaseSinks does the actual work.
        /// </summary>
        ~_IArwControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // A call after a completed release stops here, because the connection point is already
            // null.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                foreach (_IArwControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count only after all cookies have been returned.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Outside the try, so it runs even when Unadvise or ReleaseComObject threw.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV4_SinkHelper : _IArwControllerEventsV4
    {
        /// <summary>
        /// The V4 sink's cookie.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// V4 adds two threat handlers, one for ThreatDetectedCallbackV2 and one for
        /// ThreatDetectedCallbackExV2, each of its own delegate type.
        /// </summary>
        public _IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler m_ThreatDetectedCallbackV2Delegate;
        public _IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler m_ThreatDetectedCallbackExV2Delegate;
    }

    internal sealed partial class _IArwControllerEventsV4_EventProvider : _IArwControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of the two V4 events; both forward to add_ and remove_ methods that bear the
        /// event's full name.
        /// </summary>
        event _IArwControllerEventsV4_ThreatDetectedCallbackV2EventHandler _IArwControllerEventsV4_Event.ThreatDetectedCallbackV2
        {
            add { add_ThreatDetectedCallbackV2(value); }
            remove { remove_ThreatDetectedCallbackV2(value); }
        }
        /// <summary>
        /// The Ex variant forwards the same way, to its own pair.
        /// </summary>
        event _IArwControllerEventsV4_ThreatDetectedCallbackExV2EventHandler _IArwControllerEventsV4_Event.ThreatDetectedCallbackExV2
        {
            add { add_ThreatDetectedCallbackExV2(value); }
            remove { remove_ThreatDetectedCallbackExV2(value); }
        }
        /// <summary>
        /// Finalizer-side release for sinks of both V4 events; they sit in one list and share one
        /// connection point.
        /// </summary>
        ~_IArwControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Nothing is released twice: after one full run this field is null and the method
            // exits here.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Sinks for both V4 events are listed together, and each is unadvised by its own
                // cookie.
                foreach (_IArwControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try completes or throws alike.
            m_ConnectionPoint = null;
            // Drops the list along with the provider's references to the V4 sink helpers.
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV5_SinkHelper : _IArwControllerEventsV5
    {
        /// <summary>
        /// Cookie for the V5 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ARWFeatureEnabledChanged, the V5 interface's only event.
        /// </summary>
        public _IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler m_ARWFeatureEnabledChangedDelegate;
    }

    internal sealed partial class _IArwControllerEventsV5_EventProvider : _IArwControllerEventsV5_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ARWFeatureEnabledChanged, reachable only through a
        /// _IArwControllerEventsV5_Event reference.
        /// </summary>
        event _IArwControllerEventsV5_ARWFeatureEnabledChangedEventHandler _IArwControllerEventsV5_Event.ARWFeatureEnabledChanged
        {
            add { add_ARWFeatureEnabledChanged(value); }
            remove { remove_ARWFeatureEnabledChanged(value); }
        }
        /// <summary>
        /// Same release on finalization as the other ARW providers.
        /// </summary>
        ~_IArwControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // If the first Unadvise throws, every remaining sink stays advised and the connection
            // point is not released, but the fields below are still cleared.
            try
            {
                foreach (_IArwControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Runs once per successful pass; after it, the next line removes the last
                // reference this provider holds.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Clearing here makes every later call return at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV6_SinkHelper : _IArwControllerEventsV6
    {
        /// <summary>
        /// Cookie for the V6 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: StatusChangedCallbackV2 and StateChangedCallbackV2, each with its own
        /// delegate type.
        /// </summary>
        public _IArwControllerEventsV6_StatusChangedCallbackV2EventHandler m_StatusChangedCallbackV2Delegate;
        public _IArwControllerEventsV6_StateChangedCallbackV2EventHandler m_StateChangedCallbackV2Delegate;
    }

    internal sealed partial class _IArwControllerEventsV6_EventProvider : _IArwControllerEventsV6_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Status and state events arrive through the same V6 connection point but are subscribed
        /// separately.
        /// </summary>
        event _IArwControllerEventsV6_StatusChangedCallbackV2EventHandler _IArwControllerEventsV6_Event.StatusChangedCallbackV2
        {
            add { add_StatusChangedCallbackV2(value); }
            remove { remove_StatusChangedCallbackV2(value); }
        }
        /// <summary>
        /// Forwards StateChangedCallbackV2 the same way as the status event above.
        /// </summary>
        event _IArwControllerEventsV6_StateChangedCallbackV2EventHandler _IArwControllerEventsV6_Event.StateChangedCallbackV2
        {
            add { add_StateChangedCallbackV2(value); }
            remove { remove_StateChangedCallbackV2(value); }
        }
        /// <summary>
        /// Release on finalization for the V6 sinks.
        /// </summary>
        ~_IArwControllerEventsV6_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Cast to _IArwControllerEventsV6_SinkHelper; a helper from another version in
                // this list would throw InvalidCastException.
                foreach (_IArwControllerEventsV6_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try regardless of outcome.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IArwControllerEventsV7_SinkHelper : _IArwControllerEventsV7
    {
        /// <summary>
        /// Cookie for the V7 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for CanaryFilesChanged, the V7 interface's only event.
        /// </summary>
        public _IArwControllerEventsV7_CanaryFilesChangedEventHandler m_CanaryFilesChangedDelegate;
    }

    internal sealed partial class _IArwControllerEventsV7_EventProvider : _IArwControllerEventsV7_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of CanaryFilesChanged.
        /// </summary>
        event _IArwControllerEventsV7_CanaryFilesChangedEventHandler _IArwControllerEventsV7_Event.CanaryFilesChanged
        {
            add { add_CanaryFilesChanged(value); }
            remove { remove_CanaryFilesChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V7 sinks.
        /// </summary>
        ~_IArwControllerEventsV7_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Any exception in the loop or the release ends up in the empty catch, so ReleaseSinks
            // never throws to its caller.
            try
            {
                foreach (_IArwControllerEventsV7_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Follows the loop so that every Unadvise still has a live connection point to
                // call.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try, whether or not it completed.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEvents_EventProvider
    {
        /// <summary>
        /// Seven clean-controller events are mapped here, each by explicit implementation of
        /// _ICleanControllerEvents_Event to add_ and remove_ methods whose names match the event.
        /// </summary>
        event _ICleanControllerEvents_CleanStateChangedEventHandler _ICleanControllerEvents_Event.CleanStateChanged
        {
            // Passes value to add_CleanStateChanged unchanged, null included.
            add { add_CleanStateChanged(value); }
            remove { remove_CleanStateChanged(value); }
        }
        /// <summary>
        /// QuarantineItemAdded has its own handler type; the later QuarantineItemAddedV2 is a
        /// separate event on the V6 interface.
        /// </summary>
        event _ICleanControllerEvents_QuarantineItemAddedEventHandler _ICleanControllerEvents_Event.QuarantineItemAdded
        {
            add { add_QuarantineItemAdded(value); }
            remove { remove_QuarantineItemAdded(value); }
        }
        event _ICleanControllerEvents_QuarantineItemRemovedEventHandler _ICleanControllerEvents_Event.QuarantineItemRemoved
        {
            add { add_QuarantineItemRemoved(value); }
            remove { remove_QuarantineItemRemoved(value); }
        }
        /// <summary>
        /// A separate event from the AE V5 StartupComplete, with its own handler type, even though
        /// the names match.
        /// </summary>
        event _ICleanControllerEvents_StartupCompleteEventHandler _ICleanControllerEvents_Event.StartupComplete
        {
            add { add_StartupComplete(value); }
            remove { remove_StartupComplete(value); }
        }
        /// <summary>
        /// HistoryLogAdded and HistoryLogRemoved form a pair, each forwarded to its own method.
        /// </summary>
        event _ICleanControllerEvents_HistoryLogAddedEventHandler _ICleanControllerEvents_Event.HistoryLogAdded
        {
            add { add_HistoryLogAdded(value); }
            remove { remove_HistoryLogAdded(value); }
        }
        event _ICleanControllerEvents_HistoryLogRemovedEventHandler _ICleanControllerEvents_Event.HistoryLogRemoved
        {
            add { add_HistoryLogRemoved(value); }
            remove { remove_HistoryLogRemoved(value); }
        }
        /// <summary>
        /// The last of the seven events; ItemRemediated forwards the same way.
        /// </summary>
        event _ICleanControllerEvents_ItemRemediatedEventHandler _ICleanControllerEvents_Event.ItemRemediated
        {
            add { add_ItemRemediated(value); }
            remove { remove_ItemRemediated(value); }
        }
        /// <summary>
        /// Release on finalization for the clean controller's V1 sinks.
        /// </summary>
        ~_ICleanControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Same null guard as every provider here: an unset or already released connection
            // point ends the call.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Each element is cast to _ICleanControllerEvents_SinkHelper and unadvised with
                // its stored cookie.
                foreach (_ICleanControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count once all sinks are unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Runs on both the success and the failure path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV2_EventProvider
    {
        /// <summary>
        /// The V2 interface's only event, forwarded to add_RestoreQuarantineItemsComplete and
        /// remove_RestoreQuarantineItemsComplete.
        /// </summary>
        event _ICleanControllerEventsV2_RestoreQuarantineItemsCompleteEventHandler _ICleanControllerEventsV2_Event.RestoreQuarantineItemsComplete
        {
            add { add_RestoreQuarantineItemsComplete(value); }
            remove { remove_RestoreQuarantineItemsComplete(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A throw from Unadvise skips ReleaseComObject and is discarded by the catch.
            try
            {
                // One Unadvise per listed V2 sink, in list order.
                foreach (_ICleanControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Clearing makes any later call return at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV3_EventProvider
    {
        /// <summary>
        /// Three V3 events: DeleteQuarantineItemsComplete and the two per-item status events below,
        /// each with its own method pair.
        /// </summary>
        event _ICleanControllerEventsV3_DeleteQuarantineItemsCompleteEventHandler _ICleanControllerEventsV3_Event.DeleteQuarantineItemsComplete
        {
            add { add_DeleteQuarantineItemsComplete(value); }
            remove { remove_DeleteQuarantineItemsComplete(value); }
        }
        /// <summary>
        /// Per-item delete status, forwarded like the completion event above.
        /// </summary>
        event _ICleanControllerEventsV3_QuarantineItemDeletedStatusEventHandler _ICleanControllerEventsV3_Event.QuarantineItemDeletedStatus
        {
            add { add_QuarantineItemDeletedStatus(value); }
            remove { remove_QuarantineItemDeletedStatus(value); }
        }
        /// <summary>
        /// Per-item restore status; it pairs by name with RestoreQuarantineItemsComplete on the V2
        /// interface but has its own connection point.
        /// </summary>
        event _ICleanControllerEventsV3_QuarantineItemRestoredStatusEventHandler _ICleanControllerEventsV3_Event.QuarantineItemRestoredStatus
        {
            add { add_QuarantineItemRestoredStatus(value); }
            remove { remove_QuarantineItemRestoredStatus(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _ICleanControllerEventsV3_SinkHelper before reading its
                // cookie.
                foreach (_ICleanControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Set after the try whatever its outcome.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV4_EventProvider
    {
        /// <summary>
        /// Two V4 events, ShutdownService and StartMainUI, each forwarded by explicit
        /// implementation.
        /// </summary>
        event _ICleanControllerEventsV4_ShutdownServiceEventHandler _ICleanControllerEventsV4_Event.ShutdownService
        {
            add { add_ShutdownService(value); }
            remove { remove_ShutdownService(value); }
        }
        /// <summary>
        /// StartMainUI maps to add_StartMainUI and remove_StartMainUI.
        /// </summary>
        event _ICleanControllerEventsV4_StartMainUIEventHandler _ICleanControllerEventsV4_Event.StartMainUI
        {
            add { add_StartMainUI(value); }
            remove { remove_StartMainUI(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The try wraps both the loop and ReleaseComObject, so one failure stops both.
            try
            {
                foreach (_ICleanControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Reached only after every V4 sink has been unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Clearing the connection point is the signal the guard checks on the next call.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV5_EventProvider
    {
        /// <summary>
        /// The V5 interface's only event, QuarantinePruningAgeChanged.
        /// </summary>
        event _ICleanControllerEventsV5_QuarantinePruningAgeChangedEventHandler _ICleanControllerEventsV5_Event.QuarantinePruningAgeChanged
        {
            add { add_QuarantinePruningAgeChanged(value); }
            remove { remove_QuarantinePruningAgeChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V5 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns without touching the list when the connection point is already gone.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // An empty list means no Unadvise calls, and the method goes straight to
                // ReleaseComObject.
                foreach (_ICleanControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV6_EventProvider
    {
        /// <summary>
        /// QuarantineItemAddedV2 is a separate event from V1's QuarantineItemAdded, with its own
        /// handler type and its own connection point.
        /// </summary>
        event _ICleanControllerEventsV6_QuarantineItemAddedV2EventHandler _ICleanControllerEventsV6_Event.QuarantineItemAddedV2
        {
            add { add_QuarantineItemAddedV2(value); }
            remove { remove_QuarantineItemAddedV2(value); }
        }
        /// <summary>
        /// Release on finalization for the V6 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV6_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Cookies go back one per sink; a sink appearing twice in the list would be
                // unadvised twice.
                foreach (_ICleanControllerEventsV6_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try, so the release is attempted at most once.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV7_EventProvider
    {
        /// <summary>
        /// The V7 interface's only event, MassUnquarantineItemRestoredStatus.
        /// </summary>
        event _ICleanControllerEventsV7_MassUnquarantineItemRestoredStatusEventHandler _ICleanControllerEventsV7_Event.MassUnquarantineItemRestoredStatus
        {
            add { add_MassUnquarantineItemRestoredStatus(value); }
            remove { remove_MassUnquarantineItemRestoredStatus(value); }
        }
        /// <summary>
        /// Release on finalization for the V7 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV7_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The empty catch keeps exceptions from reaching the finalizer thread, where they
            // would end the process.
            try
            {
                foreach (_ICleanControllerEventsV7_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Runs once the loop has unadvised every listed sink.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICleanControllerEventsV8_EventProvider
    {
        /// <summary>
        /// MassUnquarantineComplete pairs by name with the V7 per-item event but arrives through
        /// the V8 connection point.
        /// </summary>
        event _ICleanControllerEventsV8_MassUnquarantineCompleteEventHandler _ICleanControllerEventsV8_Event.MassUnquarantineComplete
        {
            add { add_MassUnquarantineComplete(value); }
            remove { remove_MassUnquarantineComplete(value); }
        }
        /// <summary>
        /// Release on finalization for the V8 clean sinks.
        /// </summary>
        ~_ICleanControllerEventsV8_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Each element is cast to _ICleanControllerEventsV8_SinkHelper; an element of any
                // other type throws into the catch.
                foreach (_ICleanControllerEventsV8_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try on both success and failure.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ICloudControllerEvents_EventProvider
    {
        /// <summary>
        /// These two events are the ones ICloudControllerX inherits through
        /// _ICloudControllerEvents_Event; each forwards to its own method pair.
        /// </summary>
        event _ICloudControllerEvents_EnumerationCompleteEventHandler _ICloudControllerEvents_Event.EnumerationComplete
        {
            add { add_EnumerationComplete(value); }
            remove { remove_EnumerationComplete(value); }
        }
        /// <summary>
        /// The second cloud event, UpdateCtlrConfigChanged, forwards the same way.
        /// </summary>
        event _ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler _ICloudControllerEvents_Event.UpdateCtlrConfigChanged
        {
            add { add_UpdateCtlrConfigChanged(value); }
            remove { remove_UpdateCtlrConfigChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the cloud sinks.
        /// </summary>
        ~_ICloudControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // A null connection point means there is nothing to unadvise or release.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each cloud sink by its cookie.
                foreach (_ICloudControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Releases the cloud connection point's wrapper only after every sink is
                // unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared regardless of how the try ended.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ILicenseControllerEvents_EventProvider
    {
        /// <summary>
        /// Three license events: state changed, config changed and processing error, each with its
        /// own delegate type.
        /// </summary>
        event _ILicenseControllerEvents_LicenseStateChangedEventHandler _ILicenseControllerEvents_Event.LicenseStateChanged
        {
            add { add_LicenseStateChanged(value); }
            remove { remove_LicenseStateChanged(value); }
        }
        event _ILicenseControllerEvents_LicenseConfigChangedEventHandler _ILicenseControllerEvents_Event.LicenseConfigChanged
        {
            add { add_LicenseConfigChanged(value); }
            remove { remove_LicenseConfigChanged(value); }
        }
        /// <summary>
        /// LicenseProcessingError forwards like the two events above it.
        /// </summary>
        event _ILicenseControllerEvents_LicenseProcessingErrorEventHandler _ILicenseControllerEvents_Event.LicenseProcessingError
        {
            add { add_LicenseProcessingError(value); }
            remove { remove_LicenseProcessingError(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 license sinks.
        /// </summary>
        ~_ILicenseControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failing Unadvise abandons the rest of the loop and the release; the catch
            // discards the exception.
            try
            {
                // Casts each element to _ILicenseControllerEvents_SinkHelper before unadvising.
                foreach (_ILicenseControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try, so the guard stops any repeat.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ILicenseControllerEventsV2_EventProvider
    {
        /// <summary>
        /// The V2 interface's only event, KeyDetailsResponse.
        /// </summary>
        event _ILicenseControllerEventsV2_KeyDetailsResponseEventHandler _ILicenseControllerEventsV2_Event.KeyDetailsResponse
        {
            add { add_KeyDetailsResponse(value); }
            remove { remove_KeyDetailsResponse(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 license sinks.
        /// </summary>
        ~_ILicenseControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V2 sink, in list order.
                foreach (_ILicenseControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ILogControllerEntryEvents_EventProvider
    {
        /// <summary>
        /// ProcessEntry is the only event of the log entry interface, which ILogControllerX
        /// inherits alongside the log events.
        /// </summary>
        event _ILogControllerEntryEvents_ProcessEntryEventHandler _ILogControllerEntryEvents_Event.ProcessEntry
        {
            add { add_ProcessEntry(value); }
            remove { remove_ProcessEntry(value); }
        }
        /// <summary>
        /// Release on finalization for the log entry sinks.
        /// </summary>
        ~_ILogControllerEntryEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Guard against a second release or a connection point that was never set.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each log entry sink by its cookie.
                foreach (_ILogControllerEntryEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared whether or not the try completed.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ILogControllerEvents_EventProvider
    {
        /// <summary>
        /// Two log events, MaxLogLevelChanged and LogFilePathChanged, each with its own delegate
        /// type and method pair.
        /// </summary>
        event _ILogControllerEvents_MaxLogLevelChangedEventHandler _ILogControllerEvents_Event.MaxLogLevelChanged
        {
            add { add_MaxLogLevelChanged(value); }
            remove { remove_MaxLogLevelChanged(value); }
        }
        /// <summary>
        /// LogFilePathChanged forwards the same way as the level event above.
        /// </summary>
        event _ILogControllerEvents_LogFilePathChangedEventHandler _ILogControllerEvents_Event.LogFilePathChanged
        {
            add { add_LogFilePathChanged(value); }
            remove { remove_LogFilePathChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the log sinks.
        /// </summary>
        ~_ILogControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Exceptions from the loop or from ReleaseComObject are swallowed by the catch.
            try
            {
                foreach (_ILogControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count after every log sink has been unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try so that later calls stop at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEvents_SinkHelper : _IMWACControllerEvents
    {
        /// <summary>
        /// Cookie for the V1 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Four handler slots: state change, blocked-site count, blocked-site notification and
        /// exclusion updates, each with its own delegate type.
        /// </summary>
        public _IMWACControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate;
        public _IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler m_WebsiteBlockedCountCallbackDelegate;
        public _IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler m_WebsiteBlockedNotificationCallbackDelegate;
        public _IMWACControllerEvents_ExclusionsUpdatedEventHandler m_ExclusionsUpdatedDelegate;
    }

    internal sealed partial class _IMWACControllerEvents_EventProvider : _IMWACControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers for the V1 MWAC events; the loop in ReleaseSinks casts each to
        /// _IMWACControllerEvents_SinkHelper.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation, so StateChangedCallback is reachable only through
        /// _IMWACControllerEvents_Event.
        /// </summary>
        event _IMWACControllerEvents_StateChangedCallbackEventHandler _IMWACControllerEvents_Event.StateChangedCallback
        {
            // value goes to add_StateChangedCallback unchanged, null included.
            add { add_StateChangedCallback(value); }
            remove { remove_StateChangedCallback(value); }
        }
        /// <summary>
        /// WebsiteBlockedCountCallback, WebsiteBlockedNotificationCallback and ExclusionsUpdated
        /// forward the same way, each to its own pair.
        /// </summary>
        event _IMWACControllerEvents_WebsiteBlockedCountCallbackEventHandler _IMWACControllerEvents_Event.WebsiteBlockedCountCallback
        {
            add { add_WebsiteBlockedCountCallback(value); }
            remove { remove_WebsiteBlockedCountCallback(value); }
        }
        event _IMWACControllerEvents_WebsiteBlockedNotificationCallbackEventHandler _IMWACControllerEvents_Event.WebsiteBlockedNotificationCallback
        {
            add { add_WebsiteBlockedNotificationCallback(value); }
            remove { remove_WebsiteBlockedNotificationCallback(value); }
        }
        event _IMWACControllerEvents_ExclusionsUpdatedEventHandler _IMWACControllerEvents_Event.ExclusionsUpdated
        {
            add { add_ExclusionsUpdated(value); }
            remove { remove_ExclusionsUpdated(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Stops here once the connection point is null, which also protects the nulled list
            // from the loop.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // In list order, each sink's cookie goes to Unadvise.
                foreach (_IMWACControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path through the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV10_SinkHelper : _IMWACControllerEventsV10
    {
        /// <summary>
        /// Cookie for the V10 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for BgToggleSettingsChangedCallback, the V10 interface's only event.
        /// </summary>
        public _IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler m_BgToggleSettingsChangedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV10_EventProvider : _IMWACControllerEventsV10_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds V10 sink helpers only; ReleaseSinks casts each element to that type.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards BgToggleSettingsChangedCallback to add_ and remove_ methods of the same name.
        /// </summary>
        event _IMWACControllerEventsV10_BgToggleSettingsChangedCallbackEventHandler _IMWACControllerEventsV10_Event.BgToggleSettingsChangedCallback
        {
            add { add_BgToggleSettingsChangedCallback(value); }
            remove { remove_BgToggleSettingsChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V10 sinks.
        /// </summary>
        ~_IMWACControllerEventsV10_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A throw from any Unadvise leaves the remaining sinks advised and skips the release.
            try
            {
                foreach (_IMWACControllerEventsV10_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Releases the V10 connection point's wrapper after every sink has been unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try so that ReleaseSinks runs its body at most once.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV11_SinkHelper : _IMWACControllerEventsV11
    {
        /// <summary>
        /// Cookie for the V11 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for WebsiteBlockedNotificationCallbackV5. The V5 suffix does not match the V11
        /// interface number, and both names must stay as the interface declares them.
        /// </summary>
        public _IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler m_WebsiteBlockedNotificationCallbackV5Delegate;
    }

    internal sealed partial class _IMWACControllerEventsV11_EventProvider : _IMWACControllerEventsV11_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of WebsiteBlockedNotificationCallbackV5.
        /// </summary>
        event _IMWACControllerEventsV11_WebsiteBlockedNotificationCallbackV5EventHandler _IMWACControllerEventsV11_Event.WebsiteBlockedNotificationCallbackV5
        {
            add { add_WebsiteBlockedNotificationCallbackV5(value); }
            remove { remove_WebsiteBlockedNotificationCallbackV5(value); }
        }
        /// <summary>
        /// Release on finalization for the V11 sinks.
        /// </summary>
        ~_IMWACControllerEventsV11_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Cookies go back one per listed sink.
                foreach (_IMWACControllerEventsV11_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try whatever happened.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV12_SinkHelper : _IMWACControllerEventsV12
    {
        /// <summary>
        /// Cookie for the V12 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for MWACFeatureEnabledChanged, the V12 interface's only event.
        /// </summary>
        public _IMWACControllerEventsV12_MWACFeatureEnabledChangedEventHandler m_MWACFeatureEnabledChangedDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV12_EventProvider : _IMWACControllerEventsV12_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards MWACFeatureEnabledChanged to its own add_ and remove_ methods.
        /// </summary>
        event _IMWACControllerEventsV12_MWACFeatureEnabledChangedEventHandler _IMWACControllerEventsV12_Event.MWACFeatureEnabledChanged
        {
            add { add_MWACFeatureEnabledChanged(value); }
            remove { remove_MWACFeatureEnabledChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V12 sinks.
        /// </summary>
        ~_IMWACControllerEventsV12_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The catch below swallows any failure, so neither the finalizer nor any other caller
            // sees an exception.
            try
            {
                // Each element is cast to _IMWACControllerEventsV12_SinkHelper and unadvised.
                foreach (_IMWACControllerEventsV12_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on both paths.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV13_SinkHelper : _IMWACControllerEventsV13
    {
        /// <summary>
        /// Cookie for the V13 sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for MWACAIDRReport, the V13 interface's only event.
        /// </summary>
        public _IMWACControllerEventsV13_MWACAIDRReportEventHandler m_MWACAIDRReportDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV13_EventProvider : _IMWACControllerEventsV13_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of MWACAIDRReport, reachable only through
        /// _IMWACControllerEventsV13_Event.
        /// </summary>
        event _IMWACControllerEventsV13_MWACAIDRReportEventHandler _IMWACControllerEventsV13_Event.MWACAIDRReport
        {
            add { add_MWACAIDRReport(value); }
            remove { remove_MWACAIDRReport(value); }
        }
        /// <summary>
        /// Release on finalization for the V13 sinks.
        /// </summary>
        ~_IMWACControllerEventsV13_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns at once when there is no connection point left to release.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                foreach (_IMWACControllerEventsV13_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count after the loop.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try so that a second call returns at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV2_SinkHelper : _IMWACControllerEventsV2
    {
        /// <summary>
        /// Cookie for the V2 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for WebsiteBlockedNotificationCallbackV2. V4, V8 and V11 each carry a later variant
        /// of this notification with its own delegate type.
        /// </summary>
        public _IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler m_WebsiteBlockedNotificationCallbackV2Delegate;
    }

    internal sealed partial class _IMWACControllerEventsV2_EventProvider : _IMWACControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V2 notification to add_WebsiteBlockedNotificationCallbackV2 and
        /// remove_WebsiteBlockedNotificationCallbackV2.
        /// </summary>
        event _IMWACControllerEventsV2_WebsiteBlockedNotificationCallbackV2EventHandler _IMWACControllerEventsV2_Event.WebsiteBlockedNotificationCallbackV2
        {
            add { add_WebsiteBlockedNotificationCallbackV2(value); }
            remove { remove_WebsiteBlockedNotificationCallbackV2(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V2 sink.
                foreach (_IMWACControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared whether the try completed or not.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV3_SinkHelper : _IMWACControllerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for StatusChangedCallback; V1 reports state changes and this V3 event reports
        /// status changes.
        /// </summary>
        public _IMWACControllerEventsV3_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV3_EventProvider : _IMWACControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of the V3 status event.
        /// </summary>
        event _IMWACControllerEventsV3_StatusChangedCallbackEventHandler _IMWACControllerEventsV3_Event.StatusChangedCallback
        {
            add { add_StatusChangedCallback(value); }
            remove { remove_StatusChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failing call ends the whole try block, and the catch drops the exception.
            try
            {
                // Casts each element to _IMWACControllerEventsV3_SinkHelper.
                foreach (_IMWACControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV4_SinkHelper : _IMWACControllerEventsV4
    {
        /// <summary>
        /// Cookie for the V4 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for WebsiteBlockedNotificationCallbackV3, carried by the V4 interface.
        /// </summary>
        public _IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler m_WebsiteBlockedNotificationCallbackV3Delegate;
    }

    internal sealed partial class _IMWACControllerEventsV4_EventProvider : _IMWACControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V3 notification variant to its own method pair.
        /// </summary>
        event _IMWACControllerEventsV4_WebsiteBlockedNotificationCallbackV3EventHandler _IMWACControllerEventsV4_Event.WebsiteBlockedNotificationCallbackV3
        {
            add { add_WebsiteBlockedNotificationCallbackV3(value); }
            remove { remove_WebsiteBlockedNotificationCallbackV3(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V4 sink by its cookie.
                foreach (_IMWACControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV5_SinkHelper : _IMWACControllerEventsV5
    {
        /// <summary>
        /// Cookie for the V5 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: PromptForActionCallback and ThreatDetectedCallback.
        /// IMWACControllerX.SendReply takes a message id and an _MWACAction.
        /// </summary>
        public _IMWACControllerEventsV5_PromptForActionCallbackEventHandler m_PromptForActionCallbackDelegate;
        public _IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV5_EventProvider : _IMWACControllerEventsV5_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// PromptForActionCallback and ThreatDetectedCallback below forward independently to their
        /// own method pairs.
        /// </summary>
        event _IMWACControllerEventsV5_PromptForActionCallbackEventHandler _IMWACControllerEventsV5_Event.PromptForActionCallback
        {
            add { add_PromptForActionCallback(value); }
            remove { remove_PromptForActionCallback(value); }
        }
        event _IMWACControllerEventsV5_ThreatDetectedCallbackEventHandler _IMWACControllerEventsV5_Event.ThreatDetectedCallback
        {
            add { add_ThreatDetectedCallback(value); }
            remove { remove_ThreatDetectedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V5 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The try covers the loop and ReleaseComObject together.
            try
            {
                // Sinks for both V5 events share this list and this connection point.
                foreach (_IMWACControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try so that the guard holds next time.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV6_SinkHelper : _IMWACControllerEventsV6
    {
        /// <summary>
        /// Cookie for the V6 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Three slots: BFP state, BFP settings and BFP protocol settings, whose names match the
        /// BFP methods IMWACControllerX declares.
        /// </summary>
        public _IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler m_BFPStateChangedCallbackDelegate;
        public _IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler m_BFPSettingsChangedCallbackDelegate;
        public _IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler m_BFPProtocolSettingsChangedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV6_EventProvider : _IMWACControllerEventsV6_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of three V6 events, each forwarded by explicit implementation to its own add_ and
        /// remove_ pair.
        /// </summary>
        event _IMWACControllerEventsV6_BFPStateChangedCallbackEventHandler _IMWACControllerEventsV6_Event.BFPStateChangedCallback
        {
            add { add_BFPStateChangedCallback(value); }
            remove { remove_BFPStateChangedCallback(value); }
        }
        event _IMWACControllerEventsV6_BFPSettingsChangedCallbackEventHandler _IMWACControllerEventsV6_Event.BFPSettingsChangedCallback
        {
            add { add_BFPSettingsChangedCallback(value); }
            remove { remove_BFPSettingsChangedCallback(value); }
        }
        /// <summary>
        /// The protocol settings event forwards like the other two.
        /// </summary>
        event _IMWACControllerEventsV6_BFPProtocolSettingsChangedCallbackEventHandler _IMWACControllerEventsV6_Event.BFPProtocolSettingsChangedCallback
        {
            add { add_BFPProtocolSettingsChangedCallback(value); }
            remove { remove_BFPProtocolSettingsChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V6 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV6_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per listed V6 sink, in list order.
                foreach (_IMWACControllerEventsV6_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV7_SinkHelper : _IMWACControllerEventsV7
    {
        /// <summary>
        /// Cookie for the V7 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for RDPStateChangedCallback, the V7 interface's only event.
        /// </summary>
        public _IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler m_RDPStateChangedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV7_EventProvider : _IMWACControllerEventsV7_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of RDPStateChangedCallback.
        /// </summary>
        event _IMWACControllerEventsV7_RDPStateChangedCallbackEventHandler _IMWACControllerEventsV7_Event.RDPStateChangedCallback
        {
            add { add_RDPStateChangedCallback(value); }
            remove { remove_RDPStateChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V7 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV7_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Any exception in here is swallowed by the catch.
            try
            {
                foreach (_IMWACControllerEventsV7_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count once the loop is done.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared whether the try completed or not.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV8_SinkHelper : _IMWACControllerEventsV8
    {
        /// <summary>
        /// Cookie for the V8 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for WebsiteBlockedNotificationCallbackV4, carried by the V8 interface.
        /// </summary>
        public _IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler m_WebsiteBlockedNotificationCallbackV4Delegate;
    }

    internal sealed partial class _IMWACControllerEventsV8_EventProvider : _IMWACControllerEventsV8_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V4 notification variant to its own method pair.
        /// </summary>
        event _IMWACControllerEventsV8_WebsiteBlockedNotificationCallbackV4EventHandler _IMWACControllerEventsV8_Event.WebsiteBlockedNotificationCallbackV4
        {
            add { add_WebsiteBlockedNotificationCallbackV4(value); }
            remove { remove_WebsiteBlockedNotificationCallbackV4(value); }
        }
        /// <summary>
        /// Release on finalization for the V8 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV8_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IMWACControllerEventsV8_SinkHelper and unadvises it.
                foreach (_IMWACControllerEventsV8_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IMWACControllerEventsV9_SinkHelper : _IMWACControllerEventsV9
    {
        /// <summary>
        /// Cookie for the V9 MWAC sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Three slots: default browser changed, and default http and https associations changed.
        /// </summary>
        public _IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler m_DefaultBrowserChangedCallbackDelegate;
        public _IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler m_DefaultHttpAssocChangedCallbackDelegate;
        public _IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler m_DefaultHttpsAssocChangedCallbackDelegate;
    }

    internal sealed partial class _IMWACControllerEventsV9_EventProvider : _IMWACControllerEventsV9_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of three default-browser events, each forwarded to its own pair.
        /// </summary>
        event _IMWACControllerEventsV9_DefaultBrowserChangedCallbackEventHandler _IMWACControllerEventsV9_Event.DefaultBrowserChangedCallback
        {
            add { add_DefaultBrowserChangedCallback(value); }
            remove { remove_DefaultBrowserChangedCallback(value); }
        }
        event _IMWACControllerEventsV9_DefaultHttpAssocChangedCallbackEventHandler _IMWACControllerEventsV9_Event.DefaultHttpAssocChangedCallback
        {
            add { add_DefaultHttpAssocChangedCallback(value); }
            remove { remove_DefaultHttpAssocChangedCallback(value); }
        }
        /// <summary>
        /// The https association event forwards like the http one above.
        /// </summary>
        event _IMWACControllerEventsV9_DefaultHttpsAssocChangedCallbackEventHandler _IMWACControllerEventsV9_Event.DefaultHttpsAssocChangedCallback
        {
            add { add_DefaultHttpsAssocChangedCallback(value); }
            remove { remove_DefaultHttpsAssocChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V9 MWAC sinks.
        /// </summary>
        ~_IMWACControllerEventsV9_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The try and the empty catch keep ReleaseSinks from throwing.
            try
            {
                // Unadvises each V9 sink by its cookie.
                foreach (_IMWACControllerEventsV9_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try regardless of outcome.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IPeripheralControllerEvents_SinkHelper : _IPeripheralControllerEvents
    {
        /// <summary>
        /// The only field of this sink helper. It declares no handler slots, so the cookie is all
        /// it carries.
        /// </summary>
        public int m_dwCookie;
    }

    internal sealed partial class _IPeripheralControllerEvents_EventProvider
    {
        /// <summary>
        /// Held weakly, so the container can still be collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink list for this provider, which declares no events and so has no accessors for
        /// subscribing.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until set, and null again after a release.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs the same release as the other providers even though this one exposes no events.
        /// </summary>
        ~_IPeripheralControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns when there is no connection point to release.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // An empty list skips straight to the release.
                foreach (_IPeripheralControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IPoliciesControllerEvents_EventProvider
    {
        /// <summary>
        /// The V1 policies interface's only event, ConfigOptionChanged.
        /// </summary>
        event _IPoliciesControllerEvents_ConfigOptionChangedEventHandler _IPoliciesControllerEvents_Event.ConfigOptionChanged
        {
            add { add_ConfigOptionChanged(value); }
            remove { remove_ConfigOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 policies sinks.
        /// </summary>
        ~_IPoliciesControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failure stops the loop and skips the release; the exception is discarded.
            try
            {
                // Casts each element to _IPoliciesControllerEvents_SinkHelper and unadvises it.
                foreach (_IPoliciesControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try so the guard stops any repeat.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IPoliciesControllerEventsV2_EventProvider
    {
        /// <summary>
        /// Two V2 events, FirewallStateChanged and SharedDeviceStateChanged, each forwarded to its
        /// own pair.
        /// </summary>
        event _IPoliciesControllerEventsV2_FirewallStateChangedEventHandler _IPoliciesControllerEventsV2_Event.FirewallStateChanged
        {
            add { add_FirewallStateChanged(value); }
            remove { remove_FirewallStateChanged(value); }
        }
        /// <summary>
        /// The shared-device event forwards like the firewall event above.
        /// </summary>
        event _IPoliciesControllerEventsV2_SharedDeviceStateChangedEventHandler _IPoliciesControllerEventsV2_Event.SharedDeviceStateChanged
        {
            add { add_SharedDeviceStateChanged(value); }
            remove { remove_SharedDeviceStateChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 policies sinks.
        /// </summary>
        ~_IPoliciesControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per listed V2 sink.
                foreach (_IPoliciesControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IPoliciesControllerEventsV3_EventProvider
    {
        /// <summary>
        /// VPNStateChanged on the policies controller is a separate event from the VPN controller's
        /// connection-state callback, with its own interface and handler type.
        /// </summary>
        event _IPoliciesControllerEventsV3_VPNStateChangedEventHandler _IPoliciesControllerEventsV3_Event.VPNStateChanged
        {
            add { add_VPNStateChanged(value); }
            remove { remove_VPNStateChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 policies sinks.
        /// </summary>
        ~_IPoliciesControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V3 sink by its cookie.
                foreach (_IPoliciesControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEvents_SinkHelper : _IRTPControllerEvents
    {
        /// <summary>
        /// Cookie for the V1 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Six handler slots, from threat detected to exclusion notification, each typed by its own
        /// delegate.
        /// </summary>
        public _IRTPControllerEvents_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate;
        public _IRTPControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate;
        public _IRTPControllerEvents_ConfigOptionChangedEventHandler m_ConfigOptionChangedDelegate;
        /// <summary>
        /// The prompt slot pairs by name with IRTPControllerX.SendReply, which takes a uint message
        /// id.
        /// </summary>
        public _IRTPControllerEvents_PromptForActionCallbackEventHandler m_PromptForActionCallbackDelegate;
        public _IRTPControllerEvents_ThreatCountChangedEventHandler m_ThreatCountChangedDelegate;
        public _IRTPControllerEvents_ExclusionNotificationEventHandler m_ExclusionNotificationDelegate;
    }

    internal sealed partial class _IRTPControllerEvents_EventProvider : _IRTPControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds the V1 RTP sink helpers that ReleaseSinks walks.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation, so ThreatDetectedCallback is reachable only through
        /// _IRTPControllerEvents_Event.
        /// </summary>
        event _IRTPControllerEvents_ThreatDetectedCallbackEventHandler _IRTPControllerEvents_Event.ThreatDetectedCallback
        {
            // value goes to add_ThreatDetectedCallback as received.
            add { add_ThreatDetectedCallback(value); }
            remove { remove_ThreatDetectedCallback(value); }
        }
        /// <summary>
        /// The other five V1 events follow the same pattern, each to a method pair that bears its
        /// name.
        /// </summary>
        event _IRTPControllerEvents_StateChangedCallbackEventHandler _IRTPControllerEvents_Event.StateChangedCallback
        {
            add { add_StateChangedCallback(value); }
            remove { remove_StateChangedCallback(value); }
        }
        event _IRTPControllerEvents_ConfigOptionChangedEventHandler _IRTPControllerEvents_Event.ConfigOptionChanged
        {
            add { add_ConfigOptionChanged(value); }
            remove { remove_ConfigOptionChanged(value); }
        }
        /// <summary>
        /// PromptForActionCallback forwards like the rest; its V9 successor is
        /// PromptForActionCallbackV2.
        /// </summary>
        event _IRTPControllerEvents_PromptForActionCallbackEventHandler _IRTPControllerEvents_Event.PromptForActionCallback
        {
            add { add_PromptForActionCallback(value); }
            remove { remove_PromptForActionCallback(value); }
        }
        event _IRTPControllerEvents_ThreatCountChangedEventHandler _IRTPControllerEvents_Event.ThreatCountChanged
        {
            add { add_ThreatCountChanged(value); }
            remove { remove_ThreatCountChanged(value); }
        }
        event _IRTPControllerEvents_ExclusionNotificationEventHandler _IRTPControllerEvents_Event.ExclusionNotification
        {
            add { add_ExclusionNotification(value); }
            remove { remove_ExclusionNotification(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 RTP sinks.
        /// </summary>
        ~_IRTPControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns at once when the connection point is already gone.
            if (m_ConnectionPoint == null)
                return;
            // Covers the loop and the release; the catch below discards any exception from either.
            try
            {
                // In list order, each sink is unadvised by its cookie.
                foreach (_IRTPControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count only after every sink has been unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path, which makes a later call a no-op.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV2_SinkHelper : _IRTPControllerEventsV2
    {
        /// <summary>
        /// Cookie for the V2 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for EnableShurikenOptionChanged. The scan controller's V3 interface has an event of
        /// the same name but a different handler type.
        /// </summary>
        public _IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler m_EnableShurikenOptionChangedDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV2_EventProvider : _IRTPControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of EnableShurikenOptionChanged for the RTP controller.
        /// </summary>
        event _IRTPControllerEventsV2_EnableShurikenOptionChangedEventHandler _IRTPControllerEventsV2_Event.EnableShurikenOptionChanged
        {
            add { add_EnableShurikenOptionChanged(value); }
            remove { remove_EnableShurikenOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IRTPControllerEventsV2_SinkHelper.
                foreach (_IRTPControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV3_SinkHelper : _IRTPControllerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for StatusChangedCallback. _RTPStatus has fourteen named values, while _RTPState
        /// has five.
        /// </summary>
        public _IRTPControllerEventsV3_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV3_EventProvider : _IRTPControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V3 status event to its own pair.
        /// </summary>
        event _IRTPControllerEventsV3_StatusChangedCallbackEventHandler _IRTPControllerEventsV3_Event.StatusChangedCallback
        {
            add { add_StatusChangedCallback(value); }
            remove { remove_StatusChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A throw stops the loop and skips the release.
            try
            {
                // One Unadvise per V3 sink.
                foreach (_IRTPControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared regardless of outcome.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV4_SinkHelper : _IRTPControllerEventsV4
    {
        /// <summary>
        /// Cookie for the V4 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ThreatDetectedCallbackV2; V9 carries ThreatDetectedCallbackV3.
        /// </summary>
        public _IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler m_ThreatDetectedCallbackV2Delegate;
    }

    internal sealed partial class _IRTPControllerEventsV4_EventProvider : _IRTPControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ThreatDetectedCallbackV2.
        /// </summary>
        event _IRTPControllerEventsV4_ThreatDetectedCallbackV2EventHandler _IRTPControllerEventsV4_Event.ThreatDetectedCallbackV2
        {
            add { add_ThreatDetectedCallbackV2(value); }
            remove { remove_ThreatDetectedCallbackV2(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V4 sink by its cookie.
                foreach (_IRTPControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV5_SinkHelper : _IRTPControllerEventsV5
    {
        /// <summary>
        /// Cookie for the V5 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Seven game-mode slots: entered, exited, auto-switching changed, and app added, removed,
        /// cleared and updated, matching by name the game-mode-app methods of IRTPControllerX.
        /// </summary>
        public _IRTPControllerEventsV5_GameModeEnteredEventHandler m_GameModeEnteredDelegate;
        public _IRTPControllerEventsV5_GameModeExitedEventHandler m_GameModeExitedDelegate;
        public _IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler m_AutoGameModeSwitchingChangedDelegate;
        public _IRTPControllerEventsV5_GameModeAppAddedEventHandler m_GameModeAppAddedDelegate;
        public _IRTPControllerEventsV5_GameModeAppRemovedEventHandler m_GameModeAppRemovedDelegate;
        public _IRTPControllerEventsV5_GameModeAppsClearedEventHandler m_GameModeAppsClearedDelegate;
        public _IRTPControllerEventsV5_GameModeAppUpdatedEventHandler m_GameModeAppUpdatedDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV5_EventProvider : _IRTPControllerEventsV5_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of seven V5 events, each forwarded by explicit implementation to its own add_ and
        /// remove_ pair.
        /// </summary>
        event _IRTPControllerEventsV5_GameModeEnteredEventHandler _IRTPControllerEventsV5_Event.GameModeEntered
        {
            add { add_GameModeEntered(value); }
            remove { remove_GameModeEntered(value); }
        }
        event _IRTPControllerEventsV5_GameModeExitedEventHandler _IRTPControllerEventsV5_Event.GameModeExited
        {
            add { add_GameModeExited(value); }
            remove { remove_GameModeExited(value); }
        }
        /// <summary>
        /// AutoGameModeSwitchingChanged pairs by name with the AutoGameModeSwitching property of
        /// IRTPControllerX.
        /// </summary>
        event _IRTPControllerEventsV5_AutoGameModeSwitchingChangedEventHandler _IRTPControllerEventsV5_Event.AutoGameModeSwitchingChanged
        {
            add { add_AutoGameModeSwitchingChanged(value); }
            remove { remove_AutoGameModeSwitchingChanged(value); }
        }
        /// <summary>
        /// The four app events below mirror AddGameModeApp, RemoveGameModeApp, ClearGameModeApps
        /// and UpdateGameModeApp by name.
        /// </summary>
        event _IRTPControllerEventsV5_GameModeAppAddedEventHandler _IRTPControllerEventsV5_Event.GameModeAppAdded
        {
            add { add_GameModeAppAdded(value); }
            remove { remove_GameModeAppAdded(value); }
        }
        event _IRTPControllerEventsV5_GameModeAppRemovedEventHandler _IRTPControllerEventsV5_Event.GameModeAppRemoved
        {
            add { add_GameModeAppRemoved(value); }
            remove { remove_GameModeAppRemoved(value); }
        }
        event _IRTPControllerEventsV5_GameModeAppsClearedEventHandler _IRTPControllerEventsV5_Event.GameModeAppsCleared
        {
            add { add_GameModeAppsCleared(value); }
            remove { remove_GameModeAppsCleared(value); }
        }
        event _IRTPControllerEventsV5_GameModeAppUpdatedEventHandler _IRTPControllerEventsV5_Event.GameModeAppUpdated
        {
            add { add_GameModeAppUpdated(value); }
            remove { remove_GameModeAppUpdated(value); }
        }
        /// <summary>
        /// Release on finalization for the V5 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The whole release is one try; the first failure abandons what remains.
            try
            {
                // Sinks for all seven V5 events share this list and are unadvised in list order.
                foreach (_IRTPControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV6_SinkHelper : _IRTPControllerEventsV6
    {
        /// <summary>
        /// Cookie for the V6 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ScriptCLIDetectedCallback, the V6 interface's only event.
        /// </summary>
        public _IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler m_ScriptCLIDetectedCallbackDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV6_EventProvider : _IRTPControllerEventsV6_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ScriptCLIDetectedCallback.
        /// </summary>
        event _IRTPControllerEventsV6_ScriptCLIDetectedCallbackEventHandler _IRTPControllerEventsV6_Event.ScriptCLIDetectedCallback
        {
            add { add_ScriptCLIDetectedCallback(value); }
            remove { remove_ScriptCLIDetectedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V6 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV6_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IRTPControllerEventsV6_SinkHelper and unadvises it.
                foreach (_IRTPControllerEventsV6_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV7_SinkHelper : _IRTPControllerEventsV7
    {
        /// <summary>
        /// Cookie for the V7 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ApplicationControlEventCallback, the V7 interface's only event.
        /// </summary>
        public _IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler m_ApplicationControlEventCallbackDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV7_EventProvider : _IRTPControllerEventsV7_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards ApplicationControlEventCallback to its own pair.
        /// </summary>
        event _IRTPControllerEventsV7_ApplicationControlEventCallbackEventHandler _IRTPControllerEventsV7_Event.ApplicationControlEventCallback
        {
            add { add_ApplicationControlEventCallback(value); }
            remove { remove_ApplicationControlEventCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V7 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV7_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V7 sink.
                foreach (_IRTPControllerEventsV7_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV8_SinkHelper : _IRTPControllerEventsV8
    {
        /// <summary>
        /// Cookie for the V8 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for RTPFeatureEnabledChanged; its name matches the get_RTPFeatureEnabled and
        /// set_RTPFeatureEnabled pair on IRTPControllerX.
        /// </summary>
        public _IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler m_RTPFeatureEnabledChangedDelegate;
    }

    internal sealed partial class _IRTPControllerEventsV8_EventProvider : _IRTPControllerEventsV8_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of RTPFeatureEnabledChanged.
        /// </summary>
        event _IRTPControllerEventsV8_RTPFeatureEnabledChangedEventHandler _IRTPControllerEventsV8_Event.RTPFeatureEnabledChanged
        {
            add { add_RTPFeatureEnabledChanged(value); }
            remove { remove_RTPFeatureEnabledChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V8 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV8_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The catch leaves the caller unaware of any failure.
            try
            {
                // Unadvises each V8 sink by its cookie.
                foreach (_IRTPControllerEventsV8_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IRTPControllerEventsV9_SinkHelper : _IRTPControllerEventsV9
    {
        /// <summary>
        /// Cookie for the V9 RTP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: ThreatDetectedCallbackV3 and PromptForActionCallbackV2.
        /// IRTPControllerX.SendReplyV2 takes a ulong message id, where SendReply takes a uint.
        /// </summary>
        public _IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler m_ThreatDetectedCallbackV3Delegate;
        public _IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler m_PromptForActionCallbackV2Delegate;
    }

    internal sealed partial class _IRTPControllerEventsV9_EventProvider : _IRTPControllerEventsV9_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V9 events; the prompt event below forwards the same way.
        /// </summary>
        event _IRTPControllerEventsV9_ThreatDetectedCallbackV3EventHandler _IRTPControllerEventsV9_Event.ThreatDetectedCallbackV3
        {
            add { add_ThreatDetectedCallbackV3(value); }
            remove { remove_ThreatDetectedCallbackV3(value); }
        }
        event _IRTPControllerEventsV9_PromptForActionCallbackV2EventHandler _IRTPControllerEventsV9_Event.PromptForActionCallbackV2
        {
            add { add_PromptForActionCallbackV2(value); }
            remove { remove_PromptForActionCallbackV2(value); }
        }
        /// <summary>
        /// Release on finalization for the V9 RTP sinks.
        /// </summary>
        ~_IRTPControllerEventsV9_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Sinks for both V9 events share this list.
                foreach (_IRTPControllerEventsV9_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _ISPControllerEvents_SinkHelper : _ISPControllerEvents
    {
        /// <summary>
        /// Cookie for the V1 SP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: StateChangedCallback and ConfigChangedCallback.
        /// </summary>
        public _ISPControllerEvents_StateChangedCallbackEventHandler m_StateChangedCallbackDelegate;
        public _ISPControllerEvents_ConfigChangedCallbackEventHandler m_ConfigChangedCallbackDelegate;
    }

    internal sealed partial class _ISPControllerEvents_EventProvider : _ISPControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation; ISPControllerX inherits _ISPControllerEvents_Event, which
        /// declares this event.
        /// </summary>
        event _ISPControllerEvents_StateChangedCallbackEventHandler _ISPControllerEvents_Event.StateChangedCallback
        {
            add { add_StateChangedCallback(value); }
            remove { remove_StateChangedCallback(value); }
        }
        /// <summary>
        /// ConfigChangedCallback forwards the same way to its own pair.
        /// </summary>
        event _ISPControllerEvents_ConfigChangedCallbackEventHandler _ISPControllerEvents_Event.ConfigChangedCallback
        {
            add { add_ConfigChangedCallback(value); }
            remove { remove_ConfigChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 SP sinks.
        /// </summary>
        ~_ISPControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failure abandons both the loop and the release.
            try
            {
                // Casts each element to _ISPControllerEvents_SinkHelper and unadvises it.
                foreach (_ISPControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try so that the guard holds.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _ISPControllerEventsV2_SinkHelper : _ISPControllerEventsV2
    {
        /// <summary>
        /// Cookie for the V2 SP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: StateChangedCallback2 and StatusChangedCallback.
        /// </summary>
        public _ISPControllerEventsV2_StateChangedCallback2EventHandler m_StateChangedCallback2Delegate;
        public _ISPControllerEventsV2_StatusChangedCallbackEventHandler m_StatusChangedCallbackDelegate;
    }

    internal sealed partial class _ISPControllerEventsV2_EventProvider : _ISPControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// StateChangedCallback2 is a separate event from V1's StateChangedCallback, with its own
        /// handler type.
        /// </summary>
        event _ISPControllerEventsV2_StateChangedCallback2EventHandler _ISPControllerEventsV2_Event.StateChangedCallback2
        {
            add { add_StateChangedCallback2(value); }
            remove { remove_StateChangedCallback2(value); }
        }
        event _ISPControllerEventsV2_StatusChangedCallbackEventHandler _ISPControllerEventsV2_Event.StatusChangedCallback
        {
            add { add_StatusChangedCallback(value); }
            remove { remove_StatusChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 SP sinks.
        /// </summary>
        ~_ISPControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V2 sink.
                foreach (_ISPControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _ISPControllerEventsV3_SinkHelper : _ISPControllerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 SP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for MountBlockedNotification, the V3 interface's only event.
        /// </summary>
        public _ISPControllerEventsV3_MountBlockedNotificationEventHandler m_MountBlockedNotificationDelegate;
    }

    internal sealed partial class _ISPControllerEventsV3_EventProvider : _ISPControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of MountBlockedNotification.
        /// </summary>
        event _ISPControllerEventsV3_MountBlockedNotificationEventHandler _ISPControllerEventsV3_Event.MountBlockedNotification
        {
            add { add_MountBlockedNotification(value); }
            remove { remove_MountBlockedNotification(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 SP sinks.
        /// </summary>
        ~_ISPControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V3 sink by its cookie.
                foreach (_ISPControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _ISPControllerEventsV4_SinkHelper : _ISPControllerEventsV4
    {
        /// <summary>
        /// Cookie for the V4 SP sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for DeviceControlNotification, the V4 interface's only event.
        /// </summary>
        public _ISPControllerEventsV4_DeviceControlNotificationEventHandler m_DeviceControlNotificationDelegate;
    }

    internal sealed partial class _ISPControllerEventsV4_EventProvider : _ISPControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards DeviceControlNotification to its own pair.
        /// </summary>
        event _ISPControllerEventsV4_DeviceControlNotificationEventHandler _ISPControllerEventsV4_Event.DeviceControlNotification
        {
            add { add_DeviceControlNotification(value); }
            remove { remove_DeviceControlNotification(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 SP sinks.
        /// </summary>
        ~_ISPControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Any exception from Unadvise or the release ends in the empty catch.
            try
            {
                // Casts each element to _ISPControllerEventsV4_SinkHelper.
                foreach (_ISPControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEvents_SinkHelper
    {
        /// <summary>
        /// Cookie for the V1 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Five slots: config option changed, new active scanner, exclusion notification, scheduled
        /// scan notification and scan count changed.
        /// </summary>
        public _IScanControllerEvents_ScanConfigOptionChangedEventHandler m_ScanConfigOptionChangedDelegate;
        public _IScanControllerEvents_NewActiveScannerEventHandler m_NewActiveScannerDelegate;
        public _IScanControllerEvents_ScanExclusionNotificationEventHandler m_ScanExclusionNotificationDelegate;
        /// <summary>
        /// The scheduled-scan slot has later variants on V2, V8 and V13, each with its own delegate
        /// type.
        /// </summary>
        public _IScanControllerEvents_ScheduledScanNotificationEventHandler m_ScheduledScanNotificationDelegate;
        public _IScanControllerEvents_ScanCountChangedEventHandler m_ScanCountChangedDelegate;
    }

    internal sealed partial class _IScanControllerEvents_EventProvider : _IScanControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds V1 scan sink helpers; the loop casts to _IScanControllerEvents_SinkHelper.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation, so ScanConfigOptionChanged is reachable only through
        /// _IScanControllerEvents_Event, which IScanControllerX inherits.
        /// </summary>
        event _IScanControllerEvents_ScanConfigOptionChangedEventHandler _IScanControllerEvents_Event.ScanConfigOptionChanged
        {
            // value goes to add_ScanConfigOptionChanged unchanged.
            add { add_ScanConfigOptionChanged(value); }
            remove { remove_ScanConfigOptionChanged(value); }
        }
        /// <summary>
        /// The four other V1 events forward the same way, each to its own pair.
        /// </summary>
        event _IScanControllerEvents_NewActiveScannerEventHandler _IScanControllerEvents_Event.NewActiveScanner
        {
            add { add_NewActiveScanner(value); }
            remove { remove_NewActiveScanner(value); }
        }
        event _IScanControllerEvents_ScanExclusionNotificationEventHandler _IScanControllerEvents_Event.ScanExclusionNotification
        {
            add { add_ScanExclusionNotification(value); }
            remove { remove_ScanExclusionNotification(value); }
        }
        event _IScanControllerEvents_ScheduledScanNotificationEventHandler _IScanControllerEvents_Event.ScheduledScanNotification
        {
            add { add_ScheduledScanNotification(value); }
            remove { remove_ScheduledScanNotification(value); }
        }
        event _IScanControllerEvents_ScanCountChangedEventHandler _IScanControllerEvents_Event.ScanCountChanged
        {
            add { add_ScanCountChanged(value); }
            remove { remove_ScanCountChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 scan sinks.
        /// </summary>
        ~_IScanControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // A second call returns here once the first has nulled the connection point.
            if (m_ConnectionPoint == null)
                return;
            // One try for both steps; the empty catch keeps the finalizer from throwing.
            try
            {
                // In list order, each V1 scan sink is unadvised by its cookie.
                foreach (_IScanControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Releases the wrapper only after the loop completes.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared whether or not the try completed.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV10_SinkHelper
    {
        /// <summary>
        /// Cookie for the V10 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Three option-changed slots: DDSIG aggressive mode, DDS goodware classifications and IG
        /// filters override.
        /// </summary>
        public _IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler m_EnableDDSIGAggressiveModeOptionChangedDelegate;
        public _IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler m_EnableDDSGoodwareClassificationsOptionChangedDelegate;
        public _IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler m_EnableIGFiltersOverrideOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV10_EventProvider : _IScanControllerEventsV10_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of three V10 option events, each forwarded to its own pair.
        /// </summary>
        event _IScanControllerEventsV10_EnableDDSIGAggressiveModeOptionChangedEventHandler _IScanControllerEventsV10_Event.EnableDDSIGAggressiveModeOptionChanged
        {
            add { add_EnableDDSIGAggressiveModeOptionChanged(value); }
            remove { remove_EnableDDSIGAggressiveModeOptionChanged(value); }
        }
        event _IScanControllerEventsV10_EnableDDSGoodwareClassificationsOptionChangedEventHandler _IScanControllerEventsV10_Event.EnableDDSGoodwareClassificationsOptionChanged
        {
            add { add_EnableDDSGoodwareClassificationsOptionChanged(value); }
            remove { remove_EnableDDSGoodwareClassificationsOptionChanged(value); }
        }
        event _IScanControllerEventsV10_EnableIGFiltersOverrideOptionChangedEventHandler _IScanControllerEventsV10_Event.EnableIGFiltersOverrideOptionChanged
        {
            add { add_EnableIGFiltersOverrideOptionChanged(value); }
            remove { remove_EnableIGFiltersOverrideOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V10 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV10_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V10 sink.
                foreach (_IScanControllerEventsV10_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV11_SinkHelper
    {
        /// <summary>
        /// Cookie for the V11 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for EnhanceShurikenAnomalyDetectionOptionChanged, the V11 interface's only event.
        /// </summary>
        public _IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler m_EnhanceShurikenAnomalyDetectionOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV11_EventProvider : _IScanControllerEventsV11_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of the V11 option event.
        /// </summary>
        event _IScanControllerEventsV11_EnhanceShurikenAnomalyDetectionOptionChangedEventHandler _IScanControllerEventsV11_Event.EnhanceShurikenAnomalyDetectionOptionChanged
        {
            add { add_EnhanceShurikenAnomalyDetectionOptionChanged(value); }
            remove { remove_EnhanceShurikenAnomalyDetectionOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V11 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV11_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V11 sink by its cookie.
                foreach (_IScanControllerEventsV11_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV12_SinkHelper
    {
        /// <summary>
        /// Cookie for the V12 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for EnableAMETestingModeOptionChanged, the V12 interface's only event.
        /// </summary>
        public _IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler m_EnableAMETestingModeOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV12_EventProvider : _IScanControllerEventsV12_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V12 option event to its own pair.
        /// </summary>
        event _IScanControllerEventsV12_EnableAMETestingModeOptionChangedEventHandler _IScanControllerEventsV12_Event.EnableAMETestingModeOptionChanged
        {
            add { add_EnableAMETestingModeOptionChanged(value); }
            remove { remove_EnableAMETestingModeOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V12 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV12_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A failure leaves the remaining sinks advised and is discarded by the catch.
            try
            {
                // Casts each element to _IScanControllerEventsV12_SinkHelper.
                foreach (_IScanControllerEventsV12_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV13_SinkHelper
    {
        /// <summary>
        /// Cookie for the V13 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ScheduledScanNotificationV5; its number lines up with AddScheduledScanV5 and
        /// UpdateScheduledScanV5 on IScanControllerX.
        /// </summary>
        public _IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler m_ScheduledScanNotificationV5Delegate;
    }

    internal sealed partial class _IScanControllerEventsV13_EventProvider : _IScanControllerEventsV13_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ScheduledScanNotificationV5.
        /// </summary>
        event _IScanControllerEventsV13_ScheduledScanNotificationV5EventHandler _IScanControllerEventsV13_Event.ScheduledScanNotificationV5
        {
            add { add_ScheduledScanNotificationV5(value); }
            remove { remove_ScheduledScanNotificationV5(value); }
        }
        /// <summary>
        /// Release on finalization for the V13 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV13_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V13 sink.
                foreach (_IScanControllerEventsV13_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV14_SinkHelper
    {
        /// <summary>
        /// Cookie for the V14 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ScanFeatureEnabledChanged, the V14 interface's only event.
        /// </summary>
        public _IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler m_ScanFeatureEnabledChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV14_EventProvider : _IScanControllerEventsV14_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards ScanFeatureEnabledChanged to its own pair.
        /// </summary>
        event _IScanControllerEventsV14_ScanFeatureEnabledChangedEventHandler _IScanControllerEventsV14_Event.ScanFeatureEnabledChanged
        {
            add { add_ScanFeatureEnabledChanged(value); }
            remove { remove_ScanFeatureEnabledChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V14 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV14_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V14 sink by its cookie.
                foreach (_IScanControllerEventsV14_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV2_SinkHelper
    {
        /// <summary>
        /// Cookie for the V2 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ScheduledScanNotificationEx, the V2 interface's only event.
        /// </summary>
        public _IScanControllerEventsV2_ScheduledScanNotificationExEventHandler m_ScheduledScanNotificationExDelegate;
    }

    internal sealed partial class _IScanControllerEventsV2_EventProvider : _IScanControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ScheduledScanNotificationEx.
        /// </summary>
        event _IScanControllerEventsV2_ScheduledScanNotificationExEventHandler _IScanControllerEventsV2_Event.ScheduledScanNotificationEx
        {
            add { add_ScheduledScanNotificationEx(value); }
            remove { remove_ScheduledScanNotificationEx(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failure stops the loop and skips the release.
            try
            {
                // Casts each element to _IScanControllerEventsV2_SinkHelper.
                foreach (_IScanControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared regardless of outcome.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV3_SinkHelper
    {
        /// <summary>
        /// Cookie for the V3 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: EnableShurikenOptionChanged and ScanPriorityChanged, the latter named for the
        /// ScanPriority property of IScanControllerX.
        /// </summary>
        public _IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler m_EnableShurikenOptionChangedDelegate;
        public _IScanControllerEventsV3_ScanPriorityChangedEventHandler m_ScanPriorityChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV3_EventProvider : _IScanControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V3 events; ScanPriorityChanged below forwards the same way.
        /// </summary>
        event _IScanControllerEventsV3_EnableShurikenOptionChangedEventHandler _IScanControllerEventsV3_Event.EnableShurikenOptionChanged
        {
            add { add_EnableShurikenOptionChanged(value); }
            remove { remove_EnableShurikenOptionChanged(value); }
        }
        event _IScanControllerEventsV3_ScanPriorityChangedEventHandler _IScanControllerEventsV3_Event.ScanPriorityChanged
        {
            add { add_ScanPriorityChanged(value); }
            remove { remove_ScanPriorityChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Sinks for both V3 events share this list.
                foreach (_IScanControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV4_SinkHelper
    {
        /// <summary>
        /// Cookie for the V4 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots, for PUP and PUM detection counts, named like the PupHandling and PumHandling
        /// properties of IScanControllerX.
        /// </summary>
        public _IScanControllerEventsV4_PupDetectionCountChangedEventHandler m_PupDetectionCountChangedDelegate;
        public _IScanControllerEventsV4_PumDetectionCountChangedEventHandler m_PumDetectionCountChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV4_EventProvider : _IScanControllerEventsV4_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V4 count events, each forwarded to its own pair.
        /// </summary>
        event _IScanControllerEventsV4_PupDetectionCountChangedEventHandler _IScanControllerEventsV4_Event.PupDetectionCountChanged
        {
            add { add_PupDetectionCountChanged(value); }
            remove { remove_PupDetectionCountChanged(value); }
        }
        event _IScanControllerEventsV4_PumDetectionCountChangedEventHandler _IScanControllerEventsV4_Event.PumDetectionCountChanged
        {
            add { add_PumDetectionCountChanged(value); }
            remove { remove_PumDetectionCountChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V4 sink.
                foreach (_IScanControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV5_SinkHelper
    {
        /// <summary>
        /// Cookie for the V5 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for CheckForUpdatesOptionChanged, the V5 interface's only event.
        /// </summary>
        public _IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler m_CheckForUpdatesOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV5_EventProvider : _IScanControllerEventsV5_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of CheckForUpdatesOptionChanged.
        /// </summary>
        event _IScanControllerEventsV5_CheckForUpdatesOptionChangedEventHandler _IScanControllerEventsV5_Event.CheckForUpdatesOptionChanged
        {
            add { add_CheckForUpdatesOptionChanged(value); }
            remove { remove_CheckForUpdatesOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V5 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV5_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // The empty catch keeps any exception from leaving ReleaseSinks.
            try
            {
                // Unadvises each V5 sink by its cookie.
                foreach (_IScanControllerEventsV5_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV6_SinkHelper
    {
        /// <summary>
        /// Cookie for the V6 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: Shuriken aggressive mode and disable linking.
        /// </summary>
        public _IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler m_EnableShurikenAggressiveModeOptionChangedDelegate;
        public _IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler m_DisableLinkingOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV6_EventProvider : _IScanControllerEventsV6_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V6 option events; DisableLinkingOptionChanged below forwards the same way.
        /// </summary>
        event _IScanControllerEventsV6_EnableShurikenAggressiveModeOptionChangedEventHandler _IScanControllerEventsV6_Event.EnableShurikenAggressiveModeOptionChanged
        {
            add { add_EnableShurikenAggressiveModeOptionChanged(value); }
            remove { remove_EnableShurikenAggressiveModeOptionChanged(value); }
        }
        event _IScanControllerEventsV6_DisableLinkingOptionChangedEventHandler _IScanControllerEventsV6_Event.DisableLinkingOptionChanged
        {
            add { add_DisableLinkingOptionChanged(value); }
            remove { remove_DisableLinkingOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V6 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV6_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IScanControllerEventsV6_SinkHelper.
                foreach (_IScanControllerEventsV6_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV7_SinkHelper
    {
        /// <summary>
        /// Cookie for the V7 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Three slots: EnableAMEOptionChanged, EnableDDSIGOptionChanged and
        /// DisableIGOptionChanged.
        /// </summary>
        public _IScanControllerEventsV7_EnableAMEOptionChangedEventHandler m_EnableAMEOptionChangedDelegate;
        public _IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler m_EnableDDSIGOptionChangedDelegate;
        public _IScanControllerEventsV7_DisableIGOptionChangedEventHandler m_DisableIGOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV7_EventProvider : _IScanControllerEventsV7_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of three V7 option events, each forwarded to its own pair.
        /// </summary>
        event _IScanControllerEventsV7_EnableAMEOptionChangedEventHandler _IScanControllerEventsV7_Event.EnableAMEOptionChanged
        {
            add { add_EnableAMEOptionChanged(value); }
            remove { remove_EnableAMEOptionChanged(value); }
        }
        event _IScanControllerEventsV7_EnableDDSIGOptionChangedEventHandler _IScanControllerEventsV7_Event.EnableDDSIGOptionChanged
        {
            add { add_EnableDDSIGOptionChanged(value); }
            remove { remove_EnableDDSIGOptionChanged(value); }
        }
        event _IScanControllerEventsV7_DisableIGOptionChangedEventHandler _IScanControllerEventsV7_Event.DisableIGOptionChanged
        {
            add { add_DisableIGOptionChanged(value); }
            remove { remove_DisableIGOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V7 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV7_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V7 sink.
                foreach (_IScanControllerEventsV7_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV8_SinkHelper
    {
        /// <summary>
        /// Cookie for the V8 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for ScheduledScanNotificationV4, a separate event from the V1, V2 and V13
        /// scheduled-scan notifications.
        /// </summary>
        public _IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler m_ScheduledScanNotificationV4Delegate;
    }

    internal sealed partial class _IScanControllerEventsV8_EventProvider : _IScanControllerEventsV8_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of ScheduledScanNotificationV4.
        /// </summary>
        event _IScanControllerEventsV8_ScheduledScanNotificationV4EventHandler _IScanControllerEventsV8_Event.ScheduledScanNotificationV4
        {
            add { add_ScheduledScanNotificationV4(value); }
            remove { remove_ScheduledScanNotificationV4(value); }
        }
        /// <summary>
        /// Release on finalization for the V8 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV8_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A throw from Unadvise skips the release, and the catch discards it.
            try
            {
                // Unadvises each V8 sink by its cookie.
                foreach (_IScanControllerEventsV8_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScanControllerEventsV9_SinkHelper
    {
        /// <summary>
        /// Cookie for the V9 scan sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for EnableDDSIGMalformedDetectionsOptionChanged, the V9 interface's only event.
        /// </summary>
        public _IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler m_EnableDDSIGMalformedDetectionsOptionChangedDelegate;
    }

    internal sealed partial class _IScanControllerEventsV9_EventProvider : _IScanControllerEventsV9_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Forwards the V9 option event to its own pair.
        /// </summary>
        event _IScanControllerEventsV9_EnableDDSIGMalformedDetectionsOptionChangedEventHandler _IScanControllerEventsV9_Event.EnableDDSIGMalformedDetectionsOptionChanged
        {
            add { add_EnableDDSIGMalformedDetectionsOptionChanged(value); }
            remove { remove_EnableDDSIGMalformedDetectionsOptionChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V9 scan sinks.
        /// </summary>
        ~_IScanControllerEventsV9_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IScanControllerEventsV9_SinkHelper.
                foreach (_IScanControllerEventsV9_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScannerEvents_SinkHelper : _IScannerEvents
    {
        /// <summary>
        /// Cookie for the V1 scanner sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Three slots: threat detected, scan state changed and scan progress. _ScanState and
        /// _ScanPhase supply the values these events are named for.
        /// </summary>
        public _IScannerEvents_ThreatDetectedCallbackEventHandler m_ThreatDetectedCallbackDelegate;
        public _IScannerEvents_ScanStateChangedCallbackEventHandler m_ScanStateChangedCallbackDelegate;
        public _IScannerEvents_ScanProgressCallbackEventHandler m_ScanProgressCallbackDelegate;
    }

    internal sealed partial class _IScannerEvents_EventProvider : _IScannerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation whose event type is written with its full namespace; it names
        /// the same handler type the short name would.
        /// </summary>
        event Draberia.Protection.Interop._IScannerEvents_ThreatDetectedCallbackEventHandler _IScannerEvents_Event.ThreatDetectedCallback
        {
            add { add_ThreatDetectedCallback(value); }
            remove { remove_ThreatDetectedCallback(value); }
        }
        /// <summary>
        /// ScanStateChangedCallback forwards the same way to its own pair.
        /// </summary>
        event Draberia.Protection.Interop._IScannerEvents_ScanStateChangedCallbackEventHandler _IScannerEvents_Event.ScanStateChangedCallback
        {
            add { add_ScanStateChangedCallback(value); }
            remove { remove_ScanStateChangedCallback(value); }
        }
        /// <summary>
        /// ScanProgressCallback, the third scanner event, forwards likewise.
        /// </summary>
        event Draberia.Protection.Interop._IScannerEvents_ScanProgressCallbackEventHandler _IScannerEvents_Event.ScanProgressCallback
        {
            add { add_ScanProgressCallback(value); }
            remove { remove_ScanProgressCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 scanner sinks.
        /// </summary>
        ~_IScannerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failure abandons both the loop and the release.
            try
            {
                // One Unadvise per V1 scanner sink, in list order.
                foreach (_IScannerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try so that a later call stops at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScannerEventsV2_SinkHelper : _IScannerEventsV2
    {
        /// <summary>
        /// Cookie for the V2 scanner sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: raw Shuriken classification and raw AME threat classification.
        /// </summary>
        public _IScannerEventsV2_RawShurikenClassificationCallbackEventHandler m_RawShurikenClassificationCallbackDelegate;
        public _IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler m_RawAMEThreatClassificationCallbackDelegate;
    }

    internal sealed partial class _IScannerEventsV2_EventProvider : _IScannerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V2 scanner events, both written with fully qualified handler types.
        /// </summary>
        event Draberia.Protection.Interop._IScannerEventsV2_RawShurikenClassificationCallbackEventHandler _IScannerEventsV2_Event.RawShurikenClassificationCallback
        {
            add { add_RawShurikenClassificationCallback(value); }
            remove { remove_RawShurikenClassificationCallback(value); }
        }
        event Draberia.Protection.Interop._IScannerEventsV2_RawAMEThreatClassificationCallbackEventHandler _IScannerEventsV2_Event.RawAMEThreatClassificationCallback
        {
            add { add_RawAMEThreatClassificationCallback(value); }
            remove { remove_RawAMEThreatClassificationCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 scanner sinks.
        /// </summary>
        ~_IScannerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IScannerEventsV2_SinkHelper.
                foreach (_IScannerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IScannerEventsV3_SinkHelper : _IScannerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 scanner sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for RawDDSIGClassificationCallback, the V3 interface's only event.
        /// </summary>
        public _IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler m_RawDDSIGClassificationCallbackDelegate;
    }

    internal sealed partial class _IScannerEventsV3_EventProvider : _IScannerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of RawDDSIGClassificationCallback.
        /// </summary>
        event Draberia.Protection.Interop._IScannerEventsV3_RawDDSIGClassificationCallbackEventHandler _IScannerEventsV3_Event.RawDDSIGClassificationCallback
        {
            add { add_RawDDSIGClassificationCallback(value); }
            remove { remove_RawDDSIGClassificationCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 scanner sinks.
        /// </summary>
        ~_IScannerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V3 scanner sink by its cookie.
                foreach (_IScannerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ITelemetryControllerEvents_EventProvider
    {
        /// <summary>
        /// TelemetryConfigChanged is the only V1 telemetry event, and ITelemetryControllerX
        /// inherits it.
        /// </summary>
        event _ITelemetryControllerEvents_TelemetryConfigChangedEventHandler _ITelemetryControllerEvents_Event.TelemetryConfigChanged
        {
            add { add_TelemetryConfigChanged(value); }
            remove { remove_TelemetryConfigChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 telemetry sinks.
        /// </summary>
        ~_ITelemetryControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Exceptions from either step are swallowed by the catch.
            try
            {
                // One Unadvise per V1 telemetry sink.
                foreach (_ITelemetryControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ITelemetryControllerEventsV2_EventProvider
    {
        /// <summary>
        /// DomainComputersCountResponse is the event named for the reply to
        /// RequestDomainComputersCountAsync, which returns void.
        /// </summary>
        event _ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler _ITelemetryControllerEventsV2_Event.DomainComputersCountResponse
        {
            add { add_DomainComputersCountResponse(value); }
            remove { remove_DomainComputersCountResponse(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 telemetry sinks.
        /// </summary>
        ~_ITelemetryControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _ITelemetryControllerEventsV2_SinkHelper.
                foreach (_ITelemetryControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _ITelemetryControllerEventsV3_EventProvider
    {
        /// <summary>
        /// The V3 interface's only event, TelemetryFeatureEnabledChanged.
        /// </summary>
        event _ITelemetryControllerEventsV3_TelemetryFeatureEnabledChangedEventHandler _ITelemetryControllerEventsV3_Event.TelemetryFeatureEnabledChanged
        {
            add { add_TelemetryFeatureEnabledChanged(value); }
            remove { remove_TelemetryFeatureEnabledChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 telemetry sinks.
        /// </summary>
        ~_ITelemetryControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V3 telemetry sink by its cookie.
                foreach (_ITelemetryControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IUpdateControllerEvents_EventProvider
    {
        /// <summary>
        /// Six update events, from ConfigurationChanged to UpdateApplied, each with its own
        /// delegate type and method pair.
        /// </summary>
        event _IUpdateControllerEvents_ConfigurationChangedEventHandler _IUpdateControllerEvents_Event.ConfigurationChanged
        {
            add { add_ConfigurationChanged(value); }
            remove { remove_ConfigurationChanged(value); }
        }
        /// <summary>
        /// UpdateProgress and the four events after it forward the same way.
        /// </summary>
        event _IUpdateControllerEvents_UpdateProgressEventHandler _IUpdateControllerEvents_Event.UpdateProgress
        {
            add { add_UpdateProgress(value); }
            remove { remove_UpdateProgress(value); }
        }
        event _IUpdateControllerEvents_ControllerStateEventHandler _IUpdateControllerEvents_Event.ControllerState
        {
            add { add_ControllerState(value); }
            remove { remove_ControllerState(value); }
        }
        /// <summary>
        /// UpdateAvailable, UpdateDownloaded and UpdateApplied are three separate events, one per
        /// stage name.
        /// </summary>
        event _IUpdateControllerEvents_UpdateAvailableEventHandler _IUpdateControllerEvents_Event.UpdateAvailable
        {
            add { add_UpdateAvailable(value); }
            remove { remove_UpdateAvailable(value); }
        }
        event _IUpdateControllerEvents_UpdateDownloadedEventHandler _IUpdateControllerEvents_Event.UpdateDownloaded
        {
            add { add_UpdateDownloaded(value); }
            remove { remove_UpdateDownloaded(value); }
        }
        event _IUpdateControllerEvents_UpdateAppliedEventHandler _IUpdateControllerEvents_Event.UpdateApplied
        {
            add { add_UpdateApplied(value); }
            remove { remove_UpdateApplied(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 update sinks.
        /// </summary>
        ~_IUpdateControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // One failing call ends the whole try, and the catch drops the exception.
            try
            {
                // One Unadvise per V1 update sink.
                foreach (_IUpdateControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IUpdateControllerEventsV2_EventProvider
    {
        /// <summary>
        /// Two V2 events, ShutdownUI and RestartUI, each forwarded to its own pair.
        /// </summary>
        event _IUpdateControllerEventsV2_ShutdownUIEventHandler _IUpdateControllerEventsV2_Event.ShutdownUI
        {
            add { add_ShutdownUI(value); }
            remove { remove_ShutdownUI(value); }
        }
        event _IUpdateControllerEventsV2_RestartUIEventHandler _IUpdateControllerEventsV2_Event.RestartUI
        {
            add { add_RestartUI(value); }
            remove { remove_RestartUI(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 update sinks.
        /// </summary>
        ~_IUpdateControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IUpdateControllerEventsV2_SinkHelper.
                foreach (_IUpdateControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IVPNControllerEvents_SinkHelper : _IVPNControllerEvents
    {
        /// <summary>
        /// Cookie for the V1 VPN sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Fifteen handler slots, one per V1 VPN event, from connection state to scheduled
        /// reconnect, each typed by its own delegate.
        /// </summary>
        public _IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler m_VPNConnectionStateChangedCallbackDelegate;
        public _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler m_VPNSelectedServerRegionChangedCallbackDelegate;
        public _IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler m_VPNServerRegionListChangedCallbackDelegate;
        public _IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler m_AllowLocalTrafficSettingChangedCallbackDelegate;
        public _IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler m_AllowIpv6SettingChangedCallbackDelegate;
        public _IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler m_SystemIPAddressChangedCallbackDelegate;
        public _IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler m_DNSServerOverrideChangedCallbackDelegate;
        public _IVPNControllerEvents_AutoConnectChangedCallbackEventHandler m_AutoConnectChangedCallbackDelegate;
        public _IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler m_KillSwitchSettingChangedCallbackDelegate;
        /// <summary>
        /// The rules-list slot carries changes to the list that IVPNControllerX edits through
        /// AddConnectionRule and RemoveConnectionRule.
        /// </summary>
        public _IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler m_VPNConnectionRulesListChangedCallbackDelegate;
        public _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler m_VPNSelectedServerRegionChangedCallbackV2Delegate;
        public _IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler m_VPNDriverTypeChangedCallbackDelegate;
        public _IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate;
        public _IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler m_AutoConnectNotificationCallbackDelegate;
        /// <summary>
        /// The reconnect slot pairs by name with the scheduled reconnect that IVPNControllerX.Pause
        /// sets up.
        /// </summary>
        public _IVPNControllerEvents_ReconnectScheduledCallbackEventHandler m_ReconnectScheduledCallbackDelegate;
    }

    internal sealed partial class _IVPNControllerEvents_EventProvider : _IVPNControllerEvents_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds the V1 VPN sink helpers that ReleaseSinks walks.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation, so VPNConnectionStateChangedCallback is reachable only through
        /// _IVPNControllerEvents_Event, which IVPNControllerX inherits.
        /// </summary>
        event _IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler _IVPNControllerEvents_Event.VPNConnectionStateChangedCallback
        {
            // value goes to add_VPNConnectionStateChangedCallback unchanged.
            add { add_VPNConnectionStateChangedCallback(value); }
            remove { remove_VPNConnectionStateChangedCallback(value); }
        }
        /// <summary>
        /// The other fourteen V1 VPN events forward the same way, each to a method pair that bears
        /// its name.
        /// </summary>
        event _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler _IVPNControllerEvents_Event.VPNSelectedServerRegionChangedCallback
        {
            add { add_VPNSelectedServerRegionChangedCallback(value); }
            remove { remove_VPNSelectedServerRegionChangedCallback(value); }
        }
        event _IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler _IVPNControllerEvents_Event.VPNServerRegionListChangedCallback
        {
            add { add_VPNServerRegionListChangedCallback(value); }
            remove { remove_VPNServerRegionListChangedCallback(value); }
        }
        event _IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler _IVPNControllerEvents_Event.AllowLocalTrafficSettingChangedCallback
        {
            add { add_AllowLocalTrafficSettingChangedCallback(value); }
            remove { remove_AllowLocalTrafficSettingChangedCallback(value); }
        }
        event _IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler _IVPNControllerEvents_Event.AllowIpv6SettingChangedCallback
        {
            add { add_AllowIpv6SettingChangedCallback(value); }
            remove { remove_AllowIpv6SettingChangedCallback(value); }
        }
        event _IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler _IVPNControllerEvents_Event.SystemIPAddressChangedCallback
        {
            add { add_SystemIPAddressChangedCallback(value); }
            remove { remove_SystemIPAddressChangedCallback(value); }
        }
        event _IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler _IVPNControllerEvents_Event.DNSServerOverrideChangedCallback
        {
            add { add_DNSServerOverrideChangedCallback(value); }
            remove { remove_DNSServerOverrideChangedCallback(value); }
        }
        event _IVPNControllerEvents_AutoConnectChangedCallbackEventHandler _IVPNControllerEvents_Event.AutoConnectChangedCallback
        {
            add { add_AutoConnectChangedCallback(value); }
            remove { remove_AutoConnectChangedCallback(value); }
        }
        event _IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler _IVPNControllerEvents_Event.KillSwitchSettingChangedCallback
        {
            add { add_KillSwitchSettingChangedCallback(value); }
            remove { remove_KillSwitchSettingChangedCallback(value); }
        }
        event _IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler _IVPNControllerEvents_Event.VPNConnectionRulesListChangedCallback
        {
            add { add_VPNConnectionRulesListChangedCallback(value); }
            remove { remove_VPNConnectionRulesListChangedCallback(value); }
        }
        /// <summary>
        /// The V2 variant of the selected-region event lives on the same V1 interface, unlike most
        /// versioned events here.
        /// </summary>
        event _IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler _IVPNControllerEvents_Event.VPNSelectedServerRegionChangedCallbackV2
        {
            add { add_VPNSelectedServerRegionChangedCallbackV2(value); }
            remove { remove_VPNSelectedServerRegionChangedCallbackV2(value); }
        }
        event _IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler _IVPNControllerEvents_Event.VPNDriverTypeChangedCallback
        {
            add { add_VPNDriverTypeChangedCallback(value); }
            remove { remove_VPNDriverTypeChangedCallback(value); }
        }
        event _IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler _IVPNControllerEvents_Event.AutoConnectInsecureNetworksSettingsChangedCallback
        {
            add { add_AutoConnectInsecureNetworksSettingsChangedCallback(value); }
            remove { remove_AutoConnectInsecureNetworksSettingsChangedCallback(value); }
        }
        event _IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler _IVPNControllerEvents_Event.AutoConnectNotificationCallback
        {
            add { add_AutoConnectNotificationCallback(value); }
            remove { remove_AutoConnectNotificationCallback(value); }
        }
        event _IVPNControllerEvents_ReconnectScheduledCallbackEventHandler _IVPNControllerEvents_Event.ReconnectScheduledCallback
        {
            add { add_ReconnectScheduledCallback(value); }
            remove { remove_ReconnectScheduledCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V1 VPN sinks.
        /// </summary>
        ~_IVPNControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns at once when the connection point is already null.
            if (m_ConnectionPoint == null)
                return;
            // Loop and release share this try; the empty catch keeps the finalizer from throwing.
            try
            {
                // Sinks for all fifteen V1 events share this list and are unadvised in list order.
                foreach (_IVPNControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Lowers the wrapper's reference count after the loop.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path, so a second call stops at the guard.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IVPNControllerEventsV2_SinkHelper : _IVPNControllerEventsV2
    {
        /// <summary>
        /// Cookie for the V2 VPN sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Two slots: the firewall notifications setting, paired by name with the
        /// FirewallNotifications property, and the firewall notifications themselves.
        /// </summary>
        public _IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler m_FirewallNotificationsSettingChangedCallbackDelegate;
        public _IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler m_FirewallNotificationsCallbackDelegate;
    }

    internal sealed partial class _IVPNControllerEventsV2_EventProvider : _IVPNControllerEventsV2_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// First of two V2 VPN events; the notifications event below forwards the same way.
        /// </summary>
        event _IVPNControllerEventsV2_FirewallNotificationsSettingChangedCallbackEventHandler _IVPNControllerEventsV2_Event.FirewallNotificationsSettingChangedCallback
        {
            add { add_FirewallNotificationsSettingChangedCallback(value); }
            remove { remove_FirewallNotificationsSettingChangedCallback(value); }
        }
        event _IVPNControllerEventsV2_FirewallNotificationsCallbackEventHandler _IVPNControllerEventsV2_Event.FirewallNotificationsCallback
        {
            add { add_FirewallNotificationsCallback(value); }
            remove { remove_FirewallNotificationsCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V2 VPN sinks.
        /// </summary>
        ~_IVPNControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // One Unadvise per V2 VPN sink.
                foreach (_IVPNControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    public sealed partial class _IVPNControllerEventsV3_SinkHelper : _IVPNControllerEventsV3
    {
        /// <summary>
        /// Cookie for the V3 VPN sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Slot for BandwidthChangedCallback, the V3 interface's only event.
        /// </summary>
        public _IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler m_BandwidthChangedCallbackDelegate;
    }

    internal sealed partial class _IVPNControllerEventsV3_EventProvider : _IVPNControllerEventsV3_Event
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Explicit implementation of BandwidthChangedCallback.
        /// </summary>
        event _IVPNControllerEventsV3_BandwidthChangedCallbackEventHandler _IVPNControllerEventsV3_Event.BandwidthChangedCallback
        {
            add { add_BandwidthChangedCallback(value); }
            remove { remove_BandwidthChangedCallback(value); }
        }
        /// <summary>
        /// Release on finalization for the V3 VPN sinks.
        /// </summary>
        ~_IVPNControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // A failure leaves the remaining sinks advised and is discarded by the catch.
            try
            {
                // Casts each element to _IVPNControllerEventsV3_SinkHelper.
                foreach (_IVPNControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IValreTecControllerEvents_EventProvider
    {
        /// <summary>
        /// This provider declares no event accessors, only the release on finalization.
        /// </summary>
        ~_IValreTecControllerEvents_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // Returns when nothing is held.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V1 sink by its cookie.
                foreach (_IValreTecControllerEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IValreTecControllerEventsV2_EventProvider
    {
        /// <summary>
        /// Release on finalization for the V2 sinks; no event accessors are declared here.
        /// </summary>
        ~_IValreTecControllerEventsV2_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Casts each element to _IValreTecControllerEventsV2_SinkHelper.
                foreach (_IValreTecControllerEventsV2_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared on every path.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IValreTecControllerEventsV3_EventProvider
    {
        /// <summary>
        /// Release on finalization for the V3 sinks; no event accessors are declared here.
        /// </summary>
        ~_IValreTecControllerEventsV3_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            if (m_ConnectionPoint == null)
                return;
            // Exceptions from Unadvise or the release are swallowed by the catch.
            try
            {
                // One Unadvise per V3 sink.
                foreach (_IValreTecControllerEventsV3_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Nulled after the try.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }

    internal sealed partial class _IValreTecControllerEventsV4_EventProvider
    {
        /// <summary>
        /// The V4 interface's only event, SystemServerIdleChanged, which IValreTecControllerX
        /// inherits.
        /// </summary>
        event _IValreTecControllerEventsV4_SystemServerIdleChangedEventHandler _IValreTecControllerEventsV4_Event.SystemServerIdleChanged
        {
            // value goes to add_SystemServerIdleChanged unchanged.
            add { add_SystemServerIdleChanged(value); }
            remove { remove_SystemServerIdleChanged(value); }
        }
        /// <summary>
        /// Release on finalization for the V4 sinks.
        /// </summary>
        ~_IValreTecControllerEventsV4_EventProvider()
        {
            ReleaseSinks();
        }

        // Unadvises every sink still connected and releases the connection point; called by
        // Dispose and by the finalizer.
        private void ReleaseSinks()
        {
            // A null connection point means there is nothing to unadvise or release.
            if (m_ConnectionPoint == null)
                return;
            try
            {
                // Unadvises each V4 sink by its cookie.
                foreach (_IValreTecControllerEventsV4_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                // Runs only after every V4 sink has been unadvised.
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            // Cleared after the try so that later calls return at the guard.
            m_ConnectionPoint = null;
            // Drops the list and with it this provider's references to the V4 sink helpers.
            m_aEventSinkHelpers = null;
        }
    }
}
