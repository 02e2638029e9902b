/*
 * Maps VpnConnectionNotification by running the shared raw-notification base mapping first. It
 * then adds a ConnectionState column, named by a literal.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class VpnConnectionNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<VpnConnectionNotification>
{
    public override void Configure(EntityTypeBuilder<VpnConnectionNotification> builder)
    {
        base.Configure(builder);

        builder.Property(x => x.ConnectionState).HasColumnName("ConnectionState");
    }
}
