using Message = PelvaZo.Services.Iris.Models.ControlStatementChain.Message;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// A campaign message shown in the notification center. The message's analytics fields are kept
/// as columns; the message itself is not stored, so it is null on a notification read back.
/// </summary>
public class IrisNotification : RawNotification, IRawExperimentalNotification
{
    /// <summary>
    /// Content takes the message title, as in the message's analytics properties.
    /// </summary>
    public IrisNotification(string rootTelemetry, Message message) : this(
        rootTelemetry,
        message?.TargetId ?? 0,
        message?.Category,
        message?.Type,
        message?.Title,
        message?.Audience,
        message?.Campaign)
    {
        Message = message;
        Variant = message?.Variant;
        ExperimentId = message?.Metadata?.ExperimentId;
    }

    public IrisNotification(string rootTelemetry,
                            int targetId,
                            string category,
                            string type,
                            string content,
                            string audience,
                            string campaign) : base(NotificationType.Iris, rootTelemetry)
    {
        TargetId = targetId;
        Category = category;
        Type = type;
        Content = content;
        Audience = audience;
        Campaign = campaign;
    }

    public Message Message { get; init; }
    public int TargetId { get; init; }
    public string Category { get; init; }
    public string Type { get; init; }
    public string Content { get; init; }
    public string Audience { get; init; }
    public string Campaign { get; init; }
    public string Variant { get; init; }
    public string ExperimentId { get; init; }
}
