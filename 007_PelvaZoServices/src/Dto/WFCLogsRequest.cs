/*
 * Init-only parameters for a log request: count, direction, event ID, multicast skipping.
 */
namespace PelvaZo.Services.Dto;

public record WFCLogsRequest
{
    public int Count { get; init; }
    public int Direction { get; init; }
    public int EventId { get; init; }
    public bool SkipMulticast { get; init; }
}
