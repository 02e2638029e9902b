/*
 * Maps analytics events to the AmplitudeEvents table with one column per scalar property. The
 * event properties and user properties objects are each stored as a single TEXT column. A
 * source-generated JSON converter turns them into text on write and back into objects on read. The
 * Ip property is left out of the table.
 */
using PelvaZo.Data.Converters;
using PelvaZo.Data.Serialization;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class AmplitudeEventEntityTypeConfiguration : IEntityTypeConfiguration<AmplitudeEvent>
    {
        public void Configure(EntityTypeBuilder<AmplitudeEvent> builder)
        {
            // Ip is excluded from the model, so it is never written to or read from the database
            // and stays at its default after loading.
            builder.Ignore(x => x.Ip);

            builder
                .Property(x => x.ID)
                .HasColumnName("ID");

            builder
                .Property(x => x.Timestamp)
                .HasColumnName("Timestamp");

            builder
                .Property(x => x.UserId)
                .HasColumnName("UserId");

            builder
                .Property(x => x.AppVersion)
                .HasColumnName("AppVersion");       

            builder
                .Property(x => x.DeviceId)
                .HasColumnName("DeviceId");

            builder
                .Property(x => x.EventType)
                .HasColumnName("EventType");

            builder
                .Property(x => x.OSVersion)
                .HasColumnName("OSVersion");

            builder
                .Property(x => x.Platform)
                .HasColumnName("Platform");

            builder
                .Property(x => x.Language)
                .HasColumnName("Language");

            // The converter uses the source-generated serializer metadata for
            // AmplitudeEventProperties. A change to that type's shape therefore changes the JSON
            // stored in existing rows' format on the next write.
            builder
                .Property(x => x.EventProperties)
                .HasConversion(new SourceGeneratedJsonValueConverter<AmplitudeEventProperties>(AmplitudeJsonSerializerContext.Default.AmplitudeEventProperties))
                .HasColumnName("EventPropertiesJson")
                .HasColumnType("TEXT");

            builder
                .Property(x => x.UserProperties)
                .HasConversion(new SourceGeneratedJsonValueConverter<AmplitudeUserProperties>(AmplitudeJsonSerializerContext.Default.AmplitudeUserProperties))
                .HasColumnName("UserPropertiesJson")
                .HasColumnType("TEXT");

            // The string key refers to the ID property mapped above.
            builder.HasKey("ID");

            builder.ToTable("AmplitudeEvents");
        }
    }
}
