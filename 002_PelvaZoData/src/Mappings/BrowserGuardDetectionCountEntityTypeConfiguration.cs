/*
 * Maps BrowserGuardDetectionCount for Entity Framework Core onto the BrowserGuard table, with a
 * store-generated long key that the type itself does not declare as a property.
 */
using PelvaZo.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class BrowserGuardDetectionCountEntityTypeConfiguration : IEntityTypeConfiguration<BrowserGuardDetectionCount>
{
    public void Configure(EntityTypeBuilder<BrowserGuardDetectionCount> builder)
    {
        // ID is a shadow property: it lives only in the model, and EF Core tracks its value and
        // fills it when a row is inserted.
        builder.Property<long>("ID").ValueGeneratedOnAdd();
        builder.Property(x => x.TimeStamp).HasColumnName(nameof(BrowserGuardDetectionCount.TimeStamp));
        builder.Property(x => x.AdsTrackers).HasColumnName(nameof(BrowserGuardDetectionCount.AdsTrackers));
        builder.Property(x => x.Malware).HasColumnName(nameof(BrowserGuardDetectionCount.Malware));
        builder.Property(x => x.Scams).HasColumnName(nameof(BrowserGuardDetectionCount.Scams));
        builder.Property(x => x.UserBlocks).HasColumnName(nameof(BrowserGuardDetectionCount.UserBlocks));
        // HasKey names the shadow property by string, so this must match the name given to
        // Property above.
        builder.HasKey("ID");
        builder.ToTable("BrowserGuard");
    }
}
