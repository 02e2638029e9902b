/*
 * Maps the telemetry aggregate entity to the StatisticalTelemetryAggregateEntries table, keyed by
 * Id. Each counter column takes its property's name through nameof, so renaming a property renames
 * its column and needs a migration. LicenseStatePremium is the one exception: it is stored in a
 * column called LicenseState that has a database default.
 */
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class StatisticalTelemetryAggregateEntryEntityTypeConfiguration : IEntityTypeConfiguration<StatisticalTelemetryAggregateEntry>
{
    public void Configure(EntityTypeBuilder<StatisticalTelemetryAggregateEntry> builder)
    {
        builder.Property(x => x.Id).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.Id));
        builder.Property(x => x.Date).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.Date));
        builder.Property(x => x.ManualScansCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ManualScansCount));
        builder.Property(x => x.ScheduleScansCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ScheduleScansCount));
        builder.Property(x => x.WebBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.WebBlocksCount));
        builder.Property(x => x.ScheduledScansDetectionCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ScheduledScansDetectionCount));
        builder.Property(x => x.ManualScansDetectionCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ManualScansDetectionCount));
        builder.Property(x => x.RansomwareBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.RansomwareBlocksCount));
        builder.Property(x => x.ExploitBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ExploitBlocksCount));
        builder.Property(x => x.RtpPupBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.RtpPupBlocksCount));
        builder.Property(x => x.RtpMalwareBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.RtpMalwareBlocksCount));
        builder.Property(x => x.RtpPumBlocksCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.RtpPumBlocksCount));
        builder.Property(x => x.FilesScannedCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.FilesScannedCount));
        builder.Property(x => x.TrustedAdvisorIssuesReportedCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.TrustedAdvisorIssuesReportedCount));
        builder.Property(x => x.TrustedAdvisorIssuesResolvedCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.TrustedAdvisorIssuesResolvedCount));
        builder.Property(x => x.ProcessesMonitoredCount).HasColumnName(nameof(StatisticalTelemetryAggregateEntry.ProcessesMonitoredCount));

        // The column name differs from the property name, so queries against the table see
        // LicenseState. Because a default value is configured, EF Core leaves the column out of an
        // insert when the property holds its CLR default, such as null for a string, and the
        // database fills in "Unknown".
        builder.Property(x => x.LicenseStatePremium)
            .HasColumnName("LicenseState")
            .HasDefaultValue("Unknown");

        // Id is the primary key, and nameof keeps this string in step with the property if it is
        // renamed.
        builder.HasKey(nameof(StatisticalTelemetryAggregateEntry.Id));
        builder.ToTable("StatisticalTelemetryAggregateEntries");
    }
}
