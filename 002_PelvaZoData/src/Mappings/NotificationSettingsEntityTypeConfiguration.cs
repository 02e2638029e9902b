using System;
using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class NotificationSettingsEntityTypeConfiguration : IEntityTypeConfiguration<NotificationSettings>
{
    public void Configure(EntityTypeBuilder<NotificationSettings> builder)
    {
        builder.Property<Guid>("ID").ValueGeneratedOnAdd();
        builder.Property(x => x.Enabled).HasColumnName(nameof(NotificationSettings.Enabled));
        builder.Property(x => x.NotificationType).HasColumnName(nameof(NotificationSettings.NotificationType));
        builder.Property(x => x.Interval).HasColumnName(nameof(NotificationSettings.Interval));
        builder.Property(x => x.NextDisplayTime).HasColumnName(nameof(NotificationSettings.NextDisplayTime));
        builder.HasKey("ID");
        builder.ToTable("NotificationSettings");
    }
}
