using System;
using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// The class has no key member: ID is a shadow property that exists only in the database and the
/// change tracker, as for the browser guard counts, controller states and notification settings.
/// </summary>
internal class NotificationCenterDataEntityTypeConfiguration : IEntityTypeConfiguration<NotificationCenterData>
{
    public void Configure(EntityTypeBuilder<NotificationCenterData> builder)
    {
        builder.Property<Guid>("ID").ValueGeneratedOnAdd();
        builder.Property(x => x.AreNotificationsViewed).HasColumnName(nameof(NotificationCenterData.AreNotificationsViewed));
        builder.HasKey("ID");
        builder.ToTable("NotificationCenterData");
    }
}
