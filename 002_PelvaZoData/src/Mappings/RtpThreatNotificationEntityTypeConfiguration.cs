/*
 * Maps RtpThreatNotification for EF Core. After the base mapping, five detection, threat, rule and
 * object properties get columns of the same names.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class RtpThreatNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpThreatNotification>
{
    public override void Configure(EntityTypeBuilder<RtpThreatNotification> builder)
    {
        base.Configure(builder);
        // The Amsi and BlockedDriver threat variants additionally map ThreatType and
        // EventParameters.
        builder.Property(x => x.DetectionId).HasColumnName("DetectionId");
        builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
        builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
        builder.Property(x => x.RuleId).HasColumnName("RuleId");
        builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
    }
}
