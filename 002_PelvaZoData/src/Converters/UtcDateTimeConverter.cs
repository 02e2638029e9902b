using System;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace PelvaZo.Data.Converters;

/// <summary>
/// Stores DateTime values as they are and ensures reads are UTC.
/// </summary>
internal class UtcDateTimeConverter : ValueConverter<DateTime, DateTime>
{
    /// <summary>
    /// Writes pass through unchanged; reads always come back as UTC. Unspecified values keep their
    /// clock time and are only relabelled, so 10:00 Unspecified reads as 10:00 UTC. Local values
    /// are shifted to UTC.
    /// </summary>
    public UtcDateTimeConverter()
        : base(
            v => v, // Save as-is (let provider handle it)
            v => v.Kind == DateTimeKind.Unspecified
                ? DateTime.SpecifyKind(v, DateTimeKind.Utc)
                : v.Kind == DateTimeKind.Local
                    ? v.ToUniversalTime()
                    : v // Read as UTC
        )
    {
    }
}
