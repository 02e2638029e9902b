/*
 * Maps WebsiteBlockedNotification on top of the experimental raw-notification base mapping. It
 * adds one column for each blocked-connection detail, such as domain, IP address, port, process
 * path and direction. Each column takes its property's name through nameof, so renaming a property
 * renames the column too and needs a migration.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class WebsiteBlockedNotificationEntityTypeConfiguration : BaseRawExperimentalNotificationEntityTypeConfiguration<WebsiteBlockedNotification>
{
    public override void Configure(EntityTypeBuilder<WebsiteBlockedNotification> builder)
    {
        // The base mapping runs before these additions so the shared notification configuration is
        // in place first, and the lines below only add to it.
        base.Configure(builder);

        builder.Property(x => x.DetectionId).HasColumnName(nameof(WebsiteBlockedNotification.DetectionId));
        builder.Property(x => x.ReportOnly).HasColumnName(nameof(WebsiteBlockedNotification.ReportOnly));
        builder.Property(x => x.BlockListName).HasColumnName(nameof(WebsiteBlockedNotification.BlockListName));
        builder.Property(x => x.Domain).HasColumnName(nameof(WebsiteBlockedNotification.Domain));
        builder.Property(x => x.IpAddress).HasColumnName(nameof(WebsiteBlockedNotification.IpAddress));
        builder.Property(x => x.Port).HasColumnName(nameof(WebsiteBlockedNotification.Port));
        builder.Property(x => x.ProcessPath).HasColumnName(nameof(WebsiteBlockedNotification.ProcessPath));
        builder.Property(x => x.Direction).HasColumnName(nameof(WebsiteBlockedNotification.Direction));
        builder.Property(x => x.Disposition).HasColumnName(nameof(WebsiteBlockedNotification.Disposition));
        builder.Property(x => x.ThreatCategory).HasColumnName(nameof(WebsiteBlockedNotification.ThreatCategory));
        builder.Property(x => x.NotificationLevel).HasColumnName(nameof(WebsiteBlockedNotification.NotificationLevel));
    }
}
