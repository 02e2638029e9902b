/*
 * Prism pub/sub events for the security advisor: a category selection carrying its
 * MonitoredCategory, a bare device-refresh request, and its completion carrying the device list.
 */
using System.Collections.Generic;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services;
using Prism.Events;

namespace PelvaZo.Events
{
    public class SecurityAdvisorSelectedCategoryChangedEvent : PubSubEvent<MonitoredCategory>
    {
    }

    public class SecurityAdvisorRefreshMyDevicesRequested : PubSubEvent
    {
    }

    public class SecurityAdvisorRefreshMyDevicesCompleted : PubSubEvent<List<SecurityAdvisorDevice>>
    {
    }
}
