/*
 * Maps webcam access apps to the WebcamAccessApps table, with App, InstallLocation and Alert
 * required. It also configures the one-to-many link from each app to its access events.
 */
using PelvaZo.Core.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class WebcamAccessAppEntityTypeConfiguration : IEntityTypeConfiguration<WebcamAccessApp>
{
    public void Configure(EntityTypeBuilder<WebcamAccessApp> builder)
    {
        builder.ToTable("WebcamAccessApps");

        builder.HasKey(x => x.Id);

        builder.Property(x => x.App).IsRequired();
        builder.Property(x => x.InstallLocation).IsRequired();
        builder.Property(x => x.Alert).IsRequired();

        // Cascade delete means removing an app also removes every WebcamAccessEvent whose
        // WebcamAccessAppId points at it.
        builder.HasMany(x => x.AccessEvents)
            .WithOne(x => x.WebcamAccessApp)
            .HasForeignKey(x => x.WebcamAccessAppId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
