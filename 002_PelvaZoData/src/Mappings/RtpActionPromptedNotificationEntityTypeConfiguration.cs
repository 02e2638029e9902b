/*
 * Maps RtpActionPromptedNotification for EF Core. Only five columns are added after the base
 * mapping: MessageId, ThreatId, ThreatName, RuleId and ObjectName.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class RtpActionPromptedNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpActionPromptedNotification>
    {
        public override void Configure(EntityTypeBuilder<RtpActionPromptedNotification> builder)
        {
            base.Configure(builder);
            // This set omits the ThreatType, PromptOptions and EventParameters columns that the
            // Amsi and BlockedDriver prompted variants also map.
            builder.Property(x => x.MessageId).HasColumnName("MessageId");
            builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
            builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
            builder.Property(x => x.RuleId).HasColumnName("RuleId");
            builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
        }
    }
}
