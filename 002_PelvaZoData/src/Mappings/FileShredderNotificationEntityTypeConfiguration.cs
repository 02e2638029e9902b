/*
 * Adds FileShredderNotification's shredding counters and status on top of the shared
 * raw-notification mapping, with each one in a column named after its property.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class FileShredderNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<FileShredderNotification>
{
    public override void Configure(EntityTypeBuilder<FileShredderNotification> builder)
    {
        // The base configuration is applied to this builder first, so its shared settings are in
        // place before these columns are added.
        base.Configure(builder);
        builder.Property(x => x.ShredderStatus).HasColumnName(nameof(FileShredderNotification.ShredderStatus));
        builder.Property(x => x.ShreddedFileCount).HasColumnName(nameof(FileShredderNotification.ShreddedFileCount));
        builder.Property(x => x.TotalFileCount).HasColumnName(nameof(FileShredderNotification.TotalFileCount));
        builder.Property(x => x.ShreddedSizeBytes).HasColumnName(nameof(FileShredderNotification.ShreddedSizeBytes));
    }
}
