/*
 * Maps SupportToolNotification by first applying the shared raw-notification mapping from the base
 * class. It then adds its own DisplayWhenUiVisible column, named after the property.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class SupportToolNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<SupportToolNotification>
{
    public override void Configure(EntityTypeBuilder<SupportToolNotification> builder)
    {
        base.Configure(builder);

        builder.Property(x => x.DisplayWhenUiVisible).HasColumnName(nameof(SupportToolNotification.DisplayWhenUiVisible));
    }
}
