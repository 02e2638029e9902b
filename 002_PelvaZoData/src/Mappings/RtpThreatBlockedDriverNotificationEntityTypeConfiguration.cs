/*
 * Maps RtpThreatBlockedDriverNotification for EF Core. The base notification mapping is applied
 * first, then seven properties get literal column names. The column list matches the one in the
 * RtpThreatAmsiNotification mapping exactly.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;
internal class RtpThreatBlockedDriverNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpThreatBlockedDriverNotification>
{
    public override void Configure(EntityTypeBuilder<RtpThreatBlockedDriverNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.DetectionId).HasColumnName("DetectionId");
        builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
        builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
        builder.Property(x => x.RuleId).HasColumnName("RuleId");
        builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
        builder.Property(x => x.ThreatType).HasColumnName("ThreatType");
        // EventParameters must be a type EF Core can map to a single column, because it is
        // configured like the scalar properties.
        builder.Property(x => x.EventParameters).HasColumnName("EventParameters");
    }
}
