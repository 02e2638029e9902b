/*
 * Bridges COM connection-point callbacks for UIComponentsUpdated and ShutdownUI to .NET events.
 * Adding a handler finds the connection point on first use, wraps that one handler in a new sink
 * helper and advises it, so each handler has its own COM connection and cookie. Removing a handler
 * finds its sink by delegate equality and unadvises that cookie. Once the last sink of either
 * event is gone, the connection point is released and the next add runs Init again. Add and remove
 * both lock on the provider instance.
 */
using System;
using RE = global::System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>EventProvider class to attach to connection point events.</summary>
    internal sealed partial class _IValreTecControllerEventsV2_EventProvider : global::System.Object, _IValreTecControllerEventsV2_Event, global::System.IDisposable
    {
        /// <summary>Weak reference to interface.</summary>
        private global::System.WeakReference m_wkConnectionPointContainer;

        /// <summary>Array of _IValreTecControllerEventsV2_SinkHelper instances receiving events.</summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>Connection point for _IValreTecControllerEventsV2 event.</summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>Initialize event provider.</summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCp = null;
            // Interface ID of the source interface whose connection point is requested. It is
            // built through the Guid(byte[]) constructor, so the bytes follow that constructor's
            // layout.
            global::System.Guid guid = new global::System.Guid(new byte[] { 243, 134, 91, 28, 184, 206, 227, 68, 155, 131, 111, 106, 240, 53, 232, 114 });
            ((RE::ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out pCp);
            // Once this is set, later adds skip Init. It goes back to null after the last removal,
            // so the next add calls Init again.
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCp));
            // A new list is created each time because the last removal sets the field to null.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        public event global::Draberia.Protection.Interop._IValreTecControllerEventsV2_UIComponentsUpdatedEventHandler UIComponentsUpdated
        {
            add
            {
                // Serializes Init, Advise and teardown so that concurrent add and remove calls
                // cannot see a half-built or half-released state.
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper();
                    int dwCookie;
                    // The connection point returns a cookie that identifies this one sink.
                    // Unadvise needs that cookie later to detach exactly this sink.
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    // The handler is stored after Advise returns. If a callback arrives in
                    // between, the sink finds a null delegate and skips it instead of failing.
                    sh.m_UIComponentsUpdatedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    // Null means no sink is currently advised, either because nothing was added
                    // yet or because the last one was removed. Removing in that state does
                    // nothing.
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    // The count covers sinks of both events. For example, with one
                    // UIComponentsUpdated sink and one ShutdownUI sink, n is 2 here.
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, so a new delegate over the
                        // same method still matches. Only the first matching sink is removed, so a
                        // handler added twice needs two removes.
                        if (sh.m_UIComponentsUpdatedDelegate != null && sh.m_UIComponentsUpdatedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // n is the count from before RemoveAt. In the example above, removing
                            // the UIComponentsUpdated sink sees n = 2 and keeps the connection.
                            // Removing the ShutdownUI sink afterwards sees n = 1 and tears down.
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop is required because the list has shrunk and n no
                            // longer matches its count.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as UIComponentsUpdated, but the new sink carries only a ShutdownUI
        /// delegate.
        /// </summary>
        public event global::Draberia.Protection.Interop._IValreTecControllerEventsV2_ShutdownUIEventHandler ShutdownUI
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper sh = new global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper();
                    int dwCookie;
                    this.m_ConnectionPoint.Advise(sh, out dwCookie);
                    sh.m_dwCookie = dwCookie;
                    sh.m_ShutdownUIDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;
                    int n = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper sh = (global::Draberia.Protection.Interop._IValreTecControllerEventsV2_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only sinks created for ShutdownUI have this field set, so a
                        // UIComponentsUpdated handler equal to value is never unadvised from here.
                        if (sh.m_ShutdownUIDelegate != null && sh.m_ShutdownUIDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (n <= 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public _IValreTecControllerEventsV2_EventProvider(object pCPContainer)
            : base()
        {
            // The cast throws if the object does not implement IConnectionPointContainer. The weak
            // reference means the provider does not keep the container alive.
            this.m_wkConnectionPointContainer = new global::System.WeakReference((RE::ComTypes.IConnectionPointContainer)pCPContainer);
        }

        public void Dispose()
        {
            // Calls Finalize through reflection on the instance, then suppresses finalization so
            // the collector does not run it a second time.
            typeof(global::System.Object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
