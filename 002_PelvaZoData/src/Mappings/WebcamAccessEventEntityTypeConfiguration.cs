/*
 * Maps webcam access events to the WebcamAccessEvents table with a required Timestamp. Their link
 * to an app is configured from the app side.
 */
using PelvaZo.Core.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class WebcamAccessEventEntityTypeConfiguration : IEntityTypeConfiguration<WebcamAccessEvent>
{
    public void Configure(EntityTypeBuilder<WebcamAccessEvent> builder)
    {
        builder.ToTable("WebcamAccessEvents");

        builder.HasKey(x => x.Id);

        builder.Property(x => x.Timestamp).IsRequired();

        builder.HasIndex(e => e.Timestamp);

        // This composite index serves lookups by app that are then filtered or ordered by
        // Timestamp.
        builder.HasIndex(e => new { e.WebcamAccessAppId, e.Timestamp });
    }
}
