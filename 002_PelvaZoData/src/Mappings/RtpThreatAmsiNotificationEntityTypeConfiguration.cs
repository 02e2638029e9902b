/*
 * Maps RtpThreatAmsiNotification for EF Core. After the base mapping, seven properties get
 * explicitly named columns, keyed around a DetectionId rather than a MessageId.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class RtpThreatAmsiNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpThreatAmsiNotification>
{
    public override void Configure(EntityTypeBuilder<RtpThreatAmsiNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.DetectionId).HasColumnName("DetectionId");
        builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
        builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
        builder.Property(x => x.RuleId).HasColumnName("RuleId");
        builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
        builder.Property(x => x.ThreatType).HasColumnName("ThreatType");
        // EventParameters goes through Property like the other fields, so its type must fit a
        // single column EF Core can store.
        builder.Property(x => x.EventParameters).HasColumnName("EventParameters");
    }
}
