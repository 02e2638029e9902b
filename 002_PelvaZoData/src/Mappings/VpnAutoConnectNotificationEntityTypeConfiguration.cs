/*
 * Maps VpnAutoConnectNotification by running the shared raw-notification base mapping first. It
 * then adds an AutoConnectReason column, named by a literal.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class VpnAutoConnectNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<VpnAutoConnectNotification>
{
    public override void Configure(EntityTypeBuilder<VpnAutoConnectNotification> builder)
    {
        base.Configure(builder);

        builder.Property(x => x.AutoConnectReason).HasColumnName("AutoConnectReason");
    }
}
