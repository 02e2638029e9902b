/*
 * Maps WebcamAccessNotification by running the base raw-notification mapping first. It then adds a
 * ProcessPath column, named by a literal string rather than nameof.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class WebcamAccessNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<WebcamAccessNotification>
{
    public override void Configure(EntityTypeBuilder<WebcamAccessNotification> builder)
    {
        base.Configure(builder);

        builder.Property(x => x.ProcessPath).HasColumnName("ProcessPath");
    }
}
