using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    // This is specific to how Advisor notifications will affect the EF.
    // Since it's the only class that extends from BaseRawExperimentalNotification,
    // it will be the representing table for that 'dependency tree'.
    // It does not store information regarding the 'state' of the notification (Read, Dismissed, Deferred)
    // and the notification shell (ResourcePath (title), Message (description)) as those columns have been done by the base classes.
    internal class AdvisorNotificationEntityTypeConfiguration :
                  BaseRawExperimentalNotificationEntityTypeConfiguration<SecurityAdvisorNotification>
    {
        /// <summary>
        /// The base configuration must run first so that the shared notification columns are set up
        /// before this type adds its own.
        /// </summary>
        public override void Configure(EntityTypeBuilder<SecurityAdvisorNotification> builder)
        {
            base.Configure(builder);

            // MonitoredItem is not persisted, so it is always at its default after loading.
            builder.Ignore(x => x.MonitoredItem);

            // Table-per-hierarchy keeps this type in the same table as its base classes, with a
            // discriminator column telling the rows apart.
            builder.UseTphMappingStrategy();
        }
    }
}
