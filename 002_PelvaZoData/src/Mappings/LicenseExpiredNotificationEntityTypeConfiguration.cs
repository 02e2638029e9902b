/*
 * Maps LicenseExpiredNotification through the experimental notification base configuration and
 * adds license fields plus four Iris fields, each stored in a column named after its property.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class LicenseExpiredNotificationEntityTypeConfiguration : BaseRawExperimentalNotificationEntityTypeConfiguration<LicenseExpiredNotification>
{
    public override void Configure(EntityTypeBuilder<LicenseExpiredNotification> builder)
    {
        // The experimental base runs first, and the columns below are added to the same builder
        // after it.
        base.Configure(builder);
        builder.Property(x => x.TimeRemaining).HasColumnName(nameof(LicenseExpiredNotification.TimeRemaining));
        builder.Property(x => x.IsTrial).HasColumnName(nameof(LicenseExpiredNotification.IsTrial));
        builder.Property(x => x.AutoRenewEnabled).HasColumnName(nameof(LicenseExpiredNotification.AutoRenewEnabled));
        // Column names come from nameof, so renaming one of these properties also renames its
        // column and calls for a schema migration.
        builder.Property(x => x.IrisMessageId).HasColumnName(nameof(LicenseExpiredNotification.IrisMessageId));
        builder.Property(x => x.IrisContent).HasColumnName(nameof(LicenseExpiredNotification.IrisContent));
        builder.Property(x => x.IrisAudience).HasColumnName(nameof(LicenseExpiredNotification.IrisAudience));
        builder.Property(x => x.IrisCampaign).HasColumnName(nameof(LicenseExpiredNotification.IrisCampaign));
    }
}
