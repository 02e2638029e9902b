/*
 * Maps saved window placement, maximized state and device name to the UiSettings table, keyed by a
 * Guid ID.
 */
using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class UiSettingsEntityTypeConfiguration : IEntityTypeConfiguration<UiSettings>
{
    public void Configure(EntityTypeBuilder<UiSettings> builder)
    {
        // ID is declared by name with type Guid and is generated on add, so EF Core assigns a new
        // Guid when an entity is inserted with the key unset.
        builder.Property<Guid>("ID").ValueGeneratedOnAdd();
        builder.Property(x => x.WindowTop).HasColumnName(nameof(UiSettings.WindowTop));
        builder.Property(x => x.WindowLeft).HasColumnName(nameof(UiSettings.WindowLeft));
        builder.Property(x => x.WindowWidth).HasColumnName(nameof(UiSettings.WindowWidth));
        builder.Property(x => x.WindowHeight).HasColumnName(nameof(UiSettings.WindowHeight));
        builder.Property(x => x.DeviceName).HasColumnName(nameof(UiSettings.DeviceName));
        builder.Property(x => x.WindowMaximized).HasColumnName(nameof(UiSettings.WindowMaximized));

        builder.HasKey("ID");
        builder.ToTable("UiSettings");
    }
}
