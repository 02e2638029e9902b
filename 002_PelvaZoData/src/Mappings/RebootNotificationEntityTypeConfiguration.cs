/*
 * Maps RebootNotification for EF Core by adding just the IsSnoozable column to the shared base
 * notification mapping.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class RebootNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RebootNotification>
{
    public override void Configure(EntityTypeBuilder<RebootNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.IsSnoozable).HasColumnName("IsSnoozable");
    }
}
