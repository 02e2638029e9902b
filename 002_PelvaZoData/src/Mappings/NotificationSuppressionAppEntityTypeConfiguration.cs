using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// Apps the user chose not to be notified about, per notification type.
/// </summary>
internal class NotificationSuppressionAppEntityTypeConfiguration : IEntityTypeConfiguration<NotificationSuppressionApp>
{
    public void Configure(EntityTypeBuilder<NotificationSuppressionApp> builder)
    {
        builder.ToTable("NotificationSuppressionApps");
        builder.HasKey(x => x.Id);
        builder.Property(x => x.Application).IsRequired();
        builder.Property(x => x.Location).IsRequired();
    }
}
