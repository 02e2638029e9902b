/*
 * Maps the plain RawNotification to the Notifications table. On top of the shared base mapping, it
 * adds a primary key on ID.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class RawNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<RawNotification>
    {
        public override void Configure(EntityTypeBuilder<RawNotification> builder)
        {
            base.Configure(builder);
            // The anonymous type has a single member, so the key is ID alone and not a composite.
            builder.HasKey(x => new { x.ID });
            builder.ToTable("Notifications");
        }
    }
}
