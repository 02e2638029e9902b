/*
 * Extends the shared raw-notification mapping with one column, QuotaStatus, for
 * FreeVPNBandwidthNotification.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class FreeVPNBandwidthNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<FreeVPNBandwidthNotification>
{
    public override void Configure(EntityTypeBuilder<FreeVPNBandwidthNotification> builder)
    {
        // The shared settings are applied first; only QuotaStatus is added after them.
        base.Configure(builder);
        builder.Property(x => x.QuotaStatus).HasColumnName(nameof(FreeVPNBandwidthNotification.QuotaStatus));
    }
}
