/*
 * Maps the auto-renewal failure notification by applying the base notification mapping and then
 * adding its TimeRemaining property as a same-named column.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class AutoRenewalFailedNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<AutoRenewalFailedNotification>
    {
        public override void Configure(EntityTypeBuilder<AutoRenewalFailedNotification> builder)
        {
            base.Configure(builder);

            builder
                .Property(x => x.TimeRemaining)
                .HasColumnName("TimeRemaining");
        }
    }
}
