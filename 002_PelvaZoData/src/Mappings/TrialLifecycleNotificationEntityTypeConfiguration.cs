/*
 * Maps TrialLifecycleNotification by applying the experimental raw-notification base mapping
 * first. It then adds one LifecycleNotificationType column, named by a literal so it does not
 * follow a property rename.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class TrialLifecycleNotificationEntityTypeConfiguration : BaseRawExperimentalNotificationEntityTypeConfiguration<TrialLifecycleNotification>
{
    public override void Configure(EntityTypeBuilder<TrialLifecycleNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.LifecycleNotificationType).HasColumnName("LifecycleNotificationType");
    }
}
