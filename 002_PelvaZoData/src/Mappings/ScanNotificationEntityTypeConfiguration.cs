/*
 * Maps ScanNotification for EF Core. The shared base mapping is applied first, then three
 * scan-result flags get explicitly named columns.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class ScanNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<ScanNotification>
{
    public override void Configure(EntityTypeBuilder<ScanNotification> builder)
    {
        base.Configure(builder);
        // Each column name is the literal string given here, independent of EF Core's own naming
        // conventions.
        builder.Property(x => x.HasDetections).HasColumnName("HasDetections");
        builder.Property(x => x.AutoClean).HasColumnName("AutoClean");
        builder.Property(x => x.PupOrPumOnly).HasColumnName("PupOrPumOnly");
    }
}
