/*
 * Maps WhatsNewNotification with the shared raw-notification base mapping and adds no columns of
 * its own.
 */
using System.Diagnostics.CodeAnalysis;
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

[SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "<Temp>")]
internal class WhatsNewNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<WhatsNewNotification>
{
    public override void Configure(EntityTypeBuilder<WhatsNewNotification> builder)
    {
        base.Configure(builder);
        // Content is excluded from the model. It is never saved, and entities read back from the
        // database carry no stored Content.
        builder.Ignore(x => x.Content);
    }
}
