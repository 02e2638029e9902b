/*
 * Configures EF Core storage of OverridableSettings in the OverridableSettings table. The key is a
 * Guid that lives only in the EF model and not on the class itself.
 */
using System;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class OverridableSettingsEntityTypeConfiguration : IEntityTypeConfiguration<OverridableSettings>
    {
        public void Configure(EntityTypeBuilder<OverridableSettings> builder)
        {
            // ID is a shadow property, so code can reach it only through EF Core's change tracker.
            // EF generates a new Guid for it when an entity is added.
            builder.Property<Guid>("ID")
                .ValueGeneratedOnAdd();

            // Because nameof is used, renaming one of these properties also renames its column.
            builder.Property(x => x.Type).HasColumnName(nameof(OverridableSettings.Type));
            builder.Property(x => x.Enabled).HasColumnName(nameof(OverridableSettings.Enabled));
            builder.Property(x => x.Value).HasColumnName(nameof(OverridableSettings.Value));

            builder.HasKey("ID");
            builder.ToTable("OverridableSettings");
        }
    }
}
