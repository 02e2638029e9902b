/*
 * What's-new notification without automation attributes; the second constructor chains to the
 * first and adds Content, which otherwise stays null.
 */
namespace PelvaZo.Services.Dto.Notifications;

public class WhatsNewNotification : RawNotification
{
    public WhatsNewNotification(string rootTelemetry) : base(NotificationType.WhatsNew, rootTelemetry)
    {
    }

    public WhatsNewNotification(string rootTelemetry, WhatsNewItemContentModel content) : this(rootTelemetry)
    {
        Content = content;
    }

    public WhatsNewItemContentModel Content { get; init; }
}
