using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class MwacActionPromptedNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<MwacActionPromptedNotification>
{
    public override void Configure(EntityTypeBuilder<MwacActionPromptedNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.MessageId).HasColumnName(nameof(MwacActionPromptedNotification.MessageId));
        builder.Property(x => x.ThreatName).HasColumnName(nameof(MwacActionPromptedNotification.ThreatName));
        builder.Property(x => x.RuleId).HasColumnName(nameof(MwacActionPromptedNotification.RuleId));
        builder.Property(x => x.ObjectName).HasColumnName(nameof(MwacActionPromptedNotification.ObjectName));
    }
}
