/*
 * Maps RtpActionPromptedBlockedDriverNotification for EF Core. The base notification mapping runs
 * first, then eight properties get literal column names. They are the same names used for
 * RtpActionPromptedAmsiNotification: message, threat, rule, object, threat type, prompt options
 * and event parameters.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class RtpActionPromptedBlockedDriverNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpActionPromptedBlockedDriverNotification>
    {
        public override void Configure(EntityTypeBuilder<RtpActionPromptedBlockedDriverNotification> builder)
        {
            base.Configure(builder);
            builder.Property(x => x.MessageId).HasColumnName("MessageId");
            builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
            builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
            builder.Property(x => x.RuleId).HasColumnName("RuleId");
            builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
            builder.Property(x => x.ThreatType).HasColumnName("ThreatType");
            // As with the other prompted mappings, PromptOptions and EventParameters must be types
            // EF Core can store in one column.
            builder.Property(x => x.PromptOptions).HasColumnName("PromptOptions");
            builder.Property(x => x.EventParameters).HasColumnName("EventParameters");
        }
    }
}
