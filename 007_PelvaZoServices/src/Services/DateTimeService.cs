/*
 * Exposes the current local time, UTC time and today's date as DateTime and DateTimeOffset,
 * reading the system clock on each access.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Services;

public class DateTimeService : IDateTimeService
{
    public DateTime Now => DateTime.Now;
    public DateTime UtcNow => DateTime.UtcNow;
    public DateTime Today => DateTime.Today;
    public DateTimeOffset DateTimeOffsetNow => DateTimeOffset.Now;
    public DateTimeOffset DateTimeOffsetUtcNow => DateTimeOffset.UtcNow;
}
