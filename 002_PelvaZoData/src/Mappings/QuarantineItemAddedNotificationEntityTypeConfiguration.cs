/*
 * Maps QuarantineItemAddedNotification for EF Core. After the base notification mapping, five
 * detection, threat and quarantine properties are pinned to columns with the same names.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class QuarantineItemAddedNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<QuarantineItemAddedNotification>
{
    public override void Configure(EntityTypeBuilder<QuarantineItemAddedNotification> builder)
    {
        base.Configure(builder);
        // HasColumnName fixes each column to the literal string given, whatever naming EF Core's
        // conventions would otherwise pick.
        builder.Property(x => x.DetectionId).HasColumnName("DetectionId");
        builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
        builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
        builder.Property(x => x.QuarantineItemId).HasColumnName("QuarantineItemId");
        builder.Property(x => x.ObjectPath).HasColumnName("ObjectPath");
    }
}
