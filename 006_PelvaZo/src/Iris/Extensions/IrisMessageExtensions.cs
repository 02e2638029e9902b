/*
 * Maps a message into Amplitude event properties for telemetry. Any null or empty text field
 * becomes the literal "missing", so each property carries a value even when the message or its
 * Metadata is null.
 */
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Models.ControlStatementChain;

namespace PelvaZo.Iris.Extensions;

public static class IrisMessageExtensions
{
    public static AmplitudeEventProperties ToAmplitudeEventProperties(this Message message) 
    {
        // A null message yields "missing" for every text field and null for both ids. Content
        // comes from Title. IrisAudienceId is null rather than "missing" when Variant is empty,
        // and otherwise it is derived from Variant.
        return new AmplitudeEventProperties
        {
            Type = string.IsNullOrEmpty(message?.Type) ? "missing" : message.Type,
            Category = string.IsNullOrEmpty(message?.Category) ? "missing" : message.Category,
            Campaign = string.IsNullOrEmpty(message?.Campaign) ? "missing" : message.Campaign,
            Content = string.IsNullOrEmpty(message?.Title) ? "missing" : message.Title,
            Audience = string.IsNullOrEmpty(message?.Audience) ? "missing" : message.Audience,
            Variant = string.IsNullOrEmpty(message?.Variant) ? "missing" : message.Variant,
            IrisMessageId = message?.Id,
            ExperimentId = string.IsNullOrEmpty(message?.Metadata?.ExperimentId) ? "missing" : message.Metadata.ExperimentId,
            IrisAudienceId = string.IsNullOrEmpty(message?.Variant) ? null : CommonIrisMethods.ConvertVariantToAudid(message.Variant),
        };
    }
}
