/*
 * Provides the local and UTC current time, today's date and offset forms behind an interface.
 */
namespace PelvaZo.Services.Interfaces;

public interface IDateTimeService
{
    DateTime Now { get; }
    DateTime UtcNow { get; }
    DateTime Today { get; }
    DateTimeOffset DateTimeOffsetNow { get; }
    DateTimeOffset DateTimeOffsetUtcNow { get; }
}
