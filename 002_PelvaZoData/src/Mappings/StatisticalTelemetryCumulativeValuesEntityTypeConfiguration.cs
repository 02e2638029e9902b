using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// Holds the latest scan, detection and block times. The seeded row makes one record exist from the
/// first migration on.
/// </summary>
internal class StatisticalTelemetryCumulativeValuesEntityTypeConfiguration : IEntityTypeConfiguration<StatisticalTelemetryCumulativeValues>
{
    public void Configure(EntityTypeBuilder<StatisticalTelemetryCumulativeValues> builder)
    {
        // The key is ID by convention; the seed below gives it a fixed value.
        builder.Property<Guid>("ID").ValueGeneratedOnAdd();

        builder.Property(x => x.LastManualScanTime).HasColumnName("LastManualScanTime");
        builder.Property(x => x.LastScanDetectionTime).HasColumnName(nameof(StatisticalTelemetryCumulativeValues.LastScanDetectionTime));
        // The column name differs from the property name, so the literal must not be swapped for
        // nameof.
        builder.Property(x => x.LastScheduleScanTime).HasColumnName("LastScheduledScanTime");
        builder.Property(x => x.LastBlockTime).HasColumnName(nameof(StatisticalTelemetryCumulativeValues.LastBlockTime));
        builder.ToTable("StatisticalTelemetryCumulativeValues");

        // The seeded times all use the same DateTime near its minimum value, which reads as "never
        // happened" until real times replace it.
        builder.HasData(new StatisticalTelemetryCumulativeValues()
        {
            ID = Guid.Parse("9b0ef21b-dba6-4279-a462-0390c36dc226"), //A random static guid was needed for the seed data so that it would remain consistent during diffs
            LastManualScanTime = new DateTime(0001, 1, 1, 7, 0, 0, DateTimeKind.Utc),
            LastScanDetectionTime = new DateTime(0001, 1, 1, 7, 0, 0, DateTimeKind.Utc),
            LastScheduleScanTime = new DateTime(0001, 1, 1, 7, 0, 0, DateTimeKind.Utc),
            LastBlockTime = new DateTime(0001, 1, 1, 7, 0, 0, DateTimeKind.Utc)
        });
    }
}
