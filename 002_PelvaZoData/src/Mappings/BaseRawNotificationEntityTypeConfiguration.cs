using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// Maps the columns every notification shares in the one Notifications table. Used as it is for
/// the notification types that add no columns of their own.
/// </summary>
internal class BaseRawNotificationEntityTypeConfiguration<T> : IEntityTypeConfiguration<T> where T : RawNotification
{
    public virtual void Configure(EntityTypeBuilder<T> builder)
    {
        builder.Property(x => x.ID).HasColumnName("ID");
        builder.Property(x => x.TimeStamp).HasColumnName("TimeStamp");
        builder.Property(x => x.IsRead).HasColumnName("IsRead");
        builder.Property(x => x.NotificationType).HasColumnName("NotificationType");
        builder.Property(x => x.RootTelemetry).HasColumnName("RootTelemetry");
    }
}

/// <summary>
/// Adds the experiment columns that the experimental notification types share.
/// </summary>
internal class BaseRawExperimentalNotificationEntityTypeConfiguration<T> : BaseRawNotificationEntityTypeConfiguration<T>
    where T : RawNotification, IRawExperimentalNotification
{
    public override void Configure(EntityTypeBuilder<T> builder)
    {
        base.Configure(builder);
        builder.Property(nameof(IRawExperimentalNotification.ExperimentId)).HasColumnName("ExperimentId");
        builder.Property(nameof(IRawExperimentalNotification.Variant)).HasColumnName("Variant");
    }
}
