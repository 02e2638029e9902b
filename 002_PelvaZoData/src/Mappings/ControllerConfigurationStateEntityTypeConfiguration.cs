/*
 * Maps ControllerConfigurationState onto the ControllerConfigurationStates table with a Guid key
 * named ID, with each field in a column named after its property.
 */
using System;
using PelvaZo.Services.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class ControllerConfigurationStateEntityTypeConfiguration : IEntityTypeConfiguration<ControllerConfigurationState>
{
    public void Configure(EntityTypeBuilder<ControllerConfigurationState> builder)
    {
        // For a Guid key, ValueGeneratedOnAdd lets EF Core produce the value itself when an entity
        // is added, before the row is saved.
        builder.Property<Guid>("ID").ValueGeneratedOnAdd();
        builder.Property(x => x.Type).HasColumnName(nameof(ControllerConfigurationState.Type));
        builder.Property(x => x.Initialized).HasColumnName(nameof(ControllerConfigurationState.Initialized));
        builder.Property(x => x.IsLicensed).HasColumnName(nameof(ControllerConfigurationState.IsLicensed));
        builder.HasKey("ID");
        builder.ToTable("ControllerConfigurationStates");
    }
}
