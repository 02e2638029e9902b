/*
 * Maps RtpActionPromptedAmsiNotification for EF Core. Once the base notification mapping has run,
 * eight properties each get a column named after them. These cover the message, threat, rule,
 * object, threat type, prompt options and event parameters.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class RtpActionPromptedAmsiNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RtpActionPromptedAmsiNotification>
    {
        public override void Configure(EntityTypeBuilder<RtpActionPromptedAmsiNotification> builder)
        {
            base.Configure(builder);
            builder.Property(x => x.MessageId).HasColumnName("MessageId");
            builder.Property(x => x.ThreatId).HasColumnName("ThreatId");
            builder.Property(x => x.ThreatName).HasColumnName("ThreatName");
            builder.Property(x => x.RuleId).HasColumnName("RuleId");
            builder.Property(x => x.ObjectName).HasColumnName("ObjectName");
            builder.Property(x => x.ThreatType).HasColumnName("ThreatType");
            // PromptOptions and EventParameters are mapped with Property like the scalar fields.
            // Their types must therefore be ones EF Core can place in a single column.
            builder.Property(x => x.PromptOptions).HasColumnName("PromptOptions");
            builder.Property(x => x.EventParameters).HasColumnName("EventParameters");
        }
    }
}
