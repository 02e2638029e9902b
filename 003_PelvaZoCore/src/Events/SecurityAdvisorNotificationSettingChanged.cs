/*
 * Declares a Prism pub-sub event with no payload; subscribers receive only the notification.
 */
using Prism.Events;

namespace PelvaZo.Events;

public class SecurityAdvisorNotificationSettingChanged : PubSubEvent
{
}
