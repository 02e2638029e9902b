using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// The campaign message itself is not stored; its analytics fields are. Audience, Campaign,
/// Content and Type take their column names by convention.
/// </summary>
internal class IrisNotificationEntityTypeConfiguration : BaseRawExperimentalNotificationEntityTypeConfiguration<IrisNotification>
{
    public override void Configure(EntityTypeBuilder<IrisNotification> builder)
    {
        base.Configure(builder);
        builder.Ignore(x => x.Message);
        builder.Property(x => x.Category).HasColumnName(nameof(IrisNotification.Category));
        builder.Property(x => x.TargetId).HasColumnName(nameof(IrisNotification.TargetId));
    }
}
