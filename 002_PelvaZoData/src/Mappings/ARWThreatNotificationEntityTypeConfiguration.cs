/*
 * Maps the threat notification's ThreatName, DetectionId and ObjectName properties to same-named
 * columns, adding them to the mapping the base notification configuration sets up.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class ArwThreatNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<ArwThreatNotification>
    {
        public override void Configure(EntityTypeBuilder<ArwThreatNotification> builder)
        {
            // Applies the shared notification mapping first, then adds the three columns specific
            // to this notification type.
            base.Configure(builder);

            builder
                .Property(x => x.ThreatName)
                .HasColumnName("ThreatName");

            builder
                .Property(x => x.DetectionId)
                .HasColumnName("DetectionId");

            builder
                .Property(x => x.ObjectName)
                .HasColumnName("ObjectName");
        }
    }
}
