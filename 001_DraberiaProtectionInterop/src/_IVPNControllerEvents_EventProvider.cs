/*
 * Bridges .NET event subscriptions to a COM connection point. Each add_ method advises a fresh
 * _IVPNControllerEvents_SinkHelper on the container's connection point and stores it in
 * m_aEventSinkHelpers with its cookie and one delegate. Each remove_ method finds the sink holding
 * an equal delegate for its event and unadvises it. The connection point is looked up lazily by
 * Init on the first subscription, through the container the constructor holds weakly. When a
 * remove_ starts with just one sink listed, the connection point is released and both fields are
 * cleared, so the next add_ runs Init again; every add_ and remove_ locks the provider instance
 * around this shared state.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _IVPNControllerEvents_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up the connection point for the event interface whose IID is built below and
        /// starts an empty sink list. Every add_ method calls it whenever m_ConnectionPoint is
        /// null, which holds before the first subscription and again after a remove_ has released
        /// the connection point.
        /// </summary>
        private void Init()
        {
            // FindConnectionPoint fills this out parameter, and the field is assigned only after
            // the call returns. If the lookup throws, m_ConnectionPoint stays null and the list is
            // not replaced, so the next add_ calls Init again.
            IConnectionPoint tmp = null;
            // FindConnectionPoint takes the IID by ref, so it must sit in a local variable rather
            // than be passed inline.
            var iidSourceItf = new Guid(new byte[] { 0xFC, 0x52, 0x46, 0xC, 0x35, 0xFA, 0x94, 0x43, 0xA1, 0x33, 0xF6, 0x84, 0x9, 0x77, 0x64, 0x65 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iidSourceItf, out tmp);
            this.m_ConnectionPoint = (IConnectionPoint)tmp;
            // A new list is made each time a connection point is obtained. Because Init runs only
            // while m_ConnectionPoint is null, no live sink is lost by replacing the old
            // reference, which remove_ has already set to null in that state.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler by advising a new sink that carries only this delegate. Adding the
        /// same handler twice advises two sinks with two cookies and puts two entries in the list.
        /// </summary>
        public void add_VPNConnectionStateChangedCallback(_IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler handler)
        {
            // Locking the provider instance serializes every add_ and remove_ for all event kinds,
            // since they all read and write m_ConnectionPoint and m_aEventSinkHelpers.
            lock (this)
            {
                // Null both before any subscription and after the last sink was removed, so in
                // either case the connection point is looked up again here.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                // Advise runs before the sink enters the list. If it throws, the list is unchanged
                // and no cookie is recorded.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is kept on the sink because remove_ must pass it to Unadvise to end
                // exactly this advise and no other.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VPNConnectionStateChangedCallbackDelegate = handler;
                // The list is the only record of live advises that this provider keeps. remove_
                // methods search it, and its count decides when the connection point is released.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes the first sink whose connection-state delegate equals handler. Sinks made
        /// for other events leave this field null and are skipped. With no subscriptions, or with a
        /// handler that was never added, the call does nothing.
        /// </summary>
        public void remove_VPNConnectionStateChangedCallback(_IVPNControllerEvents_VPNConnectionStateChangedCallbackEventHandler handler)
        {
            // Takes the same lock as the add_ methods, so a concurrent add_ cannot see the list
            // while a sink is half removed.
            lock (this)
            {
                // The list is null before the first add_ and after the last sink was removed, and
                // remove_ is then a no-op.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is read once, before any removal, and is compared to 1 below to
                    // tell whether the sink being removed is the last one. Every path that removes
                    // a sink also breaks, so the loop never indexes past the shortened list.
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        // Entries are stored as object in the ArrayList, so each one is cast back
                        // to the sink type before its delegate slot is read.
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate Equals compares target and method, and for multicast delegates
                        // the whole invocation list. A separately built delegate for the same
                        // instance method therefore still matches the one passed to add_.
                        if (((sinkHelper.m_VPNConnectionStateChangedCallbackDelegate != null)
                                    && (sinkHelper.m_VPNConnectionStateChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            // Only one entry is removed per call. A handler added twice needs two
                            // remove_ calls before both of its advises end.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie saved by add_ identifies which advise the COM source
                            // should drop.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with three sinks listed, eventCount is 3, so two remain
                            // after this removal and the connection point stays. With one sink
                            // listed, eventCount is 1 and the code goes on to release it.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Releasing the wrapper and clearing both fields returns the provider
                            // to its starting state. The next add_ of any event calls Init, which
                            // looks the connection point up again and makes a new list.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        // Reached only when this sink does not match. A match always breaks out of
                        // the loop.
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_VPNConnectionStateChangedCallback but stores handler in
        /// the sink's selected-server-region slot. Only
        /// remove_VPNSelectedServerRegionChangedCallback matches on that slot.
        /// </summary>
        public void add_VPNSelectedServerRegionChangedCallback(_IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                // Any event's first subscription, not just this one's, creates the connection
                // point that all events share.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A separate sink per subscription gives each handler its own cookie, so removing
                // one handler unadvises only that handler's sink.
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VPNSelectedServerRegionChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Scans the shared list, which holds sinks for every event kind, for one whose
        /// selected-server-region delegate equals handler.
        /// </summary>
        public void remove_VPNSelectedServerRegionChangedCallback(_IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_VPNSelectedServerRegionChangedCallbackDelegate != null)
                                    && (sinkHelper.m_VPNSelectedServerRegionChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // eventCount counts sinks of every event kind. The connection point is
                            // released here only when this was the last subscription of any kind,
                            // not just of this event.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Clearing m_aEventSinkHelpers as well as m_ConnectionPoint keeps the
                            // two fields null together, which is the state the add_ methods test
                            // for.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the server-region-list event through its own advised sink, in the
        /// shared list used by every event.
        /// </summary>
        public void add_VPNServerRegionListChangedCallback(_IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this slot is set, so remove_VPNServerRegionListChangedCallback is the only
                // remove_ method that can find this sink.
                sinkHelper.m_VPNServerRegionListChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose server-region-list delegate equals handler, then releases
        /// the connection point if that sink was the only one listed.
        /// </summary>
        public void remove_VPNServerRegionListChangedCallback(_IVPNControllerEvents_VPNServerRegionListChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_VPNServerRegionListChangedCallbackDelegate != null)
                                    && (sinkHelper.m_VPNServerRegionListChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: one connection-state sink and one server-region-list sink
                            // give eventCount 2. Removing the latter breaks here, and the
                            // connection-state sink keeps its advise.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the local-traffic-setting event. The lock, lazy Init, Advise,
        /// cookie and list steps match the other add_ methods.
        /// </summary>
        public void add_AllowLocalTrafficSettingChangedCallback(_IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                // Advise must follow the Init check above. When Init has not yet run,
                // m_ConnectionPoint is null and this call could not be made.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AllowLocalTrafficSettingChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose local-traffic-setting delegate equals handler. Later
        /// duplicates of the same handler stay advised.
        /// </summary>
        public void remove_AllowLocalTrafficSettingChangedCallback(_IVPNControllerEvents_AllowLocalTrafficSettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // The null test comes first because every sink made for another event has
                        // this slot empty, and calling Equals on it would throw.
                        if (((sinkHelper.m_AllowLocalTrafficSettingChangedCallbackDelegate != null)
                                    && (sinkHelper.m_AllowLocalTrafficSettingChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Reached only when the list held exactly this one sink, so after
                            // Unadvise no advise remains on the connection point.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the IPv6-setting event with a newly advised sink.
        /// </summary>
        public void add_AllowIpv6SettingChangedCallback(_IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                // The COM source receives the sink object itself and returns the cookie that later
                // identifies this advise.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AllowIpv6SettingChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose IPv6-setting delegate equals handler, or does nothing if
        /// the list is null or holds no match.
        /// </summary>
        public void remove_AllowIpv6SettingChangedCallback(_IVPNControllerEvents_AllowIpv6SettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_AllowIpv6SettingChangedCallbackDelegate != null)
                                    && (sinkHelper.m_AllowIpv6SettingChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The release below is skipped whenever other sinks remain, so
                            // subscriptions to other events keep receiving calls from the source.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the system-IP-address event, storing it in its own slot on a new
        /// sink.
        /// </summary>
        public void add_SystemIPAddressChangedCallback(_IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // The new sink holds just this one delegate; all its other slots stay null.
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SystemIPAddressChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose system-IP-address delegate equals handler.
        /// </summary>
        public void remove_SystemIPAddressChangedCallback(_IVPNControllerEvents_SystemIPAddressChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_SystemIPAddressChangedCallbackDelegate != null)
                                    && (sinkHelper.m_SystemIPAddressChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Releases the wrapper for the connection point only after its last
                            // advise has been ended by the Unadvise call above.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the DNS-server-override event; the first add_ of any event also
        /// triggers Init here.
        /// </summary>
        public void add_DNSServerOverrideChangedCallback(_IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The handler is attached after Advise has returned, to the same sink object the
                // source now holds.
                sinkHelper.m_DNSServerOverrideChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose DNS-server-override delegate equals handler.
        /// </summary>
        public void remove_DNSServerOverrideChangedCallback(_IVPNControllerEvents_DNSServerOverrideChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DNSServerOverrideChangedCallbackDelegate != null)
                                    && (sinkHelper.m_DNSServerOverrideChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // With eventCount above 1 the list still holds other sinks, so the
                            // connection point and list are kept for them.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the auto-connect event with a newly advised sink.
        /// </summary>
        public void add_AutoConnectChangedCallback(_IVPNControllerEvents_AutoConnectChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AutoConnectChangedCallbackDelegate = handler;
                // Adding the sink to the list is what lets a later remove_ or the count test find
                // it.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose auto-connect delegate equals handler, matching by delegate
        /// equality.
        /// </summary>
        public void remove_AutoConnectChangedCallback(_IVPNControllerEvents_AutoConnectChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_AutoConnectChangedCallbackDelegate != null)
                                    && (sinkHelper.m_AutoConnectChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // After this the provider holds no connection point, and the next add_
                            // looks it up again from the weakly held container.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the kill-switch-setting event through its own advised sink.
        /// </summary>
        public void add_KillSwitchSettingChangedCallback(_IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Stored in the kill-switch slot only, which is what
                // remove_KillSwitchSettingChangedCallback tests.
                sinkHelper.m_KillSwitchSettingChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose kill-switch-setting delegate equals handler.
        /// </summary>
        public void remove_KillSwitchSettingChangedCallback(_IVPNControllerEvents_KillSwitchSettingChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_KillSwitchSettingChangedCallbackDelegate != null)
                                    && (sinkHelper.m_KillSwitchSettingChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise takes only the cookie, so the sink must still be at hand
                            // here even though it has just been removed from the list.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the connection-rules-list event with a newly advised sink.
        /// </summary>
        public void add_VPNConnectionRulesListChangedCallback(_IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The sink keeps this delegate until a matching remove_ drops it from the list.
                sinkHelper.m_VPNConnectionRulesListChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose connection-rules-list delegate equals handler.
        /// </summary>
        public void remove_VPNConnectionRulesListChangedCallback(_IVPNControllerEvents_VPNConnectionRulesListChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_VPNConnectionRulesListChangedCallbackDelegate != null)
                                    && (sinkHelper.m_VPNConnectionRulesListChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with a single sink listed, eventCount is 1, so this test
                            // fails and the connection point is released below.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the V2 selected-server-region event. It uses a slot separate from
        /// the non-V2 event, so the two are subscribed and removed independently.
        /// </summary>
        public void add_VPNSelectedServerRegionChangedCallbackV2(_IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // A handler added here is found only by
                // remove_VPNSelectedServerRegionChangedCallbackV2, not by the non-V2 remove_
                // method.
                sinkHelper.m_VPNSelectedServerRegionChangedCallbackV2Delegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose V2 selected-server-region delegate equals handler.
        /// </summary>
        public void remove_VPNSelectedServerRegionChangedCallbackV2(_IVPNControllerEvents_VPNSelectedServerRegionChangedCallbackV2EventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_VPNSelectedServerRegionChangedCallbackV2Delegate != null)
                                    && (sinkHelper.m_VPNSelectedServerRegionChangedCallbackV2Delegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Reached only when the list held exactly this one sink; the
                            // connection point is then released and both fields are cleared.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the driver-type event with a newly advised sink.
        /// </summary>
        public void add_VPNDriverTypeChangedCallback(_IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this slot is set on the new sink.
                sinkHelper.m_VPNDriverTypeChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose driver-type delegate equals handler.
        /// </summary>
        public void remove_VPNDriverTypeChangedCallback(_IVPNControllerEvents_VPNDriverTypeChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_VPNDriverTypeChangedCallbackDelegate != null)
                                    && (sinkHelper.m_VPNDriverTypeChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count includes sinks of every event, so subscriptions to other
                            // events keep the connection point alive.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the insecure-networks auto-connect settings event through its own
        /// advised sink.
        /// </summary>
        public void add_AutoConnectInsecureNetworksSettingsChangedCallback(_IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only remove_AutoConnectInsecureNetworksSettingsChangedCallback can match this
                // slot.
                sinkHelper.m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose insecure-networks settings delegate equals handler.
        /// </summary>
        public void remove_AutoConnectInsecureNetworksSettingsChangedCallback(_IVPNControllerEvents_AutoConnectInsecureNetworksSettingsChangedCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate != null)
                                    && (sinkHelper.m_AutoConnectInsecureNetworksSettingsChangedCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Reached only when this sink was the last one listed, so the
                            // connection point now has no advises from this provider.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the auto-connect notification event with a newly advised sink.
        /// </summary>
        public void add_AutoConnectNotificationCallback(_IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The handler sits in the notification slot of a sink that already has an advise
                // cookie.
                sinkHelper.m_AutoConnectNotificationCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose auto-connect notification delegate equals handler.
        /// </summary>
        public void remove_AutoConnectNotificationCallback(_IVPNControllerEvents_AutoConnectNotificationCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_AutoConnectNotificationCallbackDelegate != null)
                                    && (sinkHelper.m_AutoConnectNotificationCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The break keeps the list and connection point while other sinks
                            // remain.
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler for the reconnect-scheduled event with a newly advised sink.
        /// </summary>
        public void add_ReconnectScheduledCallback(_IVPNControllerEvents_ReconnectScheduledCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                var sinkHelper = new _IVPNControllerEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this slot is set, so remove_ReconnectScheduledCallback is the only method
                // that can unsubscribe this sink.
                sinkHelper.m_ReconnectScheduledCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose reconnect-scheduled delegate equals handler, and releases
        /// the connection point when that sink was the only one listed.
        /// </summary>
        public void remove_ReconnectScheduledCallback(_IVPNControllerEvents_ReconnectScheduledCallbackEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int eventCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while ((index < eventCount))
                    {
                        var sinkHelper = ((_IVPNControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ReconnectScheduledCallbackDelegate != null)
                                    && (sinkHelper.m_ReconnectScheduledCallbackDelegate.Equals(handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1))
                            {
                                break;
                            }
                            // Both fields return to null together, the state every add_ method
                            // tests before calling Init.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Stores only the container. No connection point is looked up until the first add_ call.
        /// </summary>
        public _IVPNControllerEvents_EventProvider(object container)
        {
            // A weak reference with trackResurrection false does not by itself keep the container
            // reachable. The cast throws InvalidCastException at construction if container does
            // not implement IConnectionPointContainer.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Ends the provider's subscriptions through ReleaseSinks.
        /// </summary>
        public void Dispose()
        {
            // Runs before SuppressFinalize, so if ReleaseSinks throws, the object is not removed
            // from finalization.
            this.ReleaseSinks();
            // Tells the runtime not to run a finalizer for this object once ReleaseSinks has
            // completed.
            System.GC.SuppressFinalize(this);
        }
    }
}
