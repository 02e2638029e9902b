/*
 * Maps telemetry batching and request settings to the TelemetrySettings table, keyed by ID, with
 * one column per property under the same name. It also seeds a single default row, so a settings
 * row exists once migrations have run.
 */
using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class TelemetrySettingsEntityTypeConfiguration : IEntityTypeConfiguration<TelemetrySettings>
{
    public void Configure(EntityTypeBuilder<TelemetrySettings> builder)
    {
        builder.Property(x => x.ID).HasColumnName(nameof(TelemetrySettings.ID));
        builder.Property(x => x.BatchTimerIntervalMinutes).HasColumnName(nameof(TelemetrySettings.BatchTimerIntervalMinutes));
        builder.Property(x => x.StoredEventMaxAgeDays).HasColumnName(nameof(TelemetrySettings.StoredEventMaxAgeDays));
        builder.Property(x => x.RequestMaxBatchSizeMB).HasColumnName(nameof(TelemetrySettings.RequestMaxBatchSizeMB));
        builder.Property(x => x.RequestMaxBatchCount).HasColumnName(nameof(TelemetrySettings.RequestMaxBatchCount));
        builder.Property(x => x.RequestTimeoutSeconds).HasColumnName(nameof(TelemetrySettings.RequestTimeoutSeconds));
        builder.Property(x => x.RequestRetryIntervalSeconds).HasColumnName(nameof(TelemetrySettings.RequestRetryIntervalSeconds));
        builder.Property(x => x.RequestMaxRetryAttempts).HasColumnName(nameof(TelemetrySettings.RequestMaxRetryAttempts));

        // SettingId has no column: it is neither saved nor read back, so loaded entities keep
        // whatever value the class itself gives it.
        builder.Ignore(x => x.SettingId);

        builder.HasKey(nameof(TelemetrySettings.ID));
        builder.ToTable("TelemetrySettings");

        // HasData rows are written into migrations. Changing any of these values makes the next
        // migration update the seeded row rather than insert a new one, since its ID stays the
        // same.
        builder.HasData(new TelemetrySettings()
        {
            ID = Guid.Parse("fcec891a-b732-4625-888a-269b7bc8bd39"), //A random static guid was needed for the seed data so that it would remain consistent during diffs
            BatchTimerIntervalMinutes = 5,
            StoredEventMaxAgeDays = 30,
            RequestMaxBatchSizeMB = 1,
            RequestMaxBatchCount = 1000,
            RequestTimeoutSeconds = 100,
            RequestRetryIntervalSeconds = 1,
            RequestMaxRetryAttempts = 5
        });
    }
}
