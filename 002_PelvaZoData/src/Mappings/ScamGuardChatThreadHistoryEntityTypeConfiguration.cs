/*
 * Maps chat thread history to a table named after the class, with ThreadId as key and a required
 * TEXT column.
 */
using PelvaZo.Services.Dto.ScamGuard;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

public class ScamGuardChatThreadHistoryEntityTypeConfiguration : IEntityTypeConfiguration<ScamGuardChatThreadHistory>
{
   public void Configure(EntityTypeBuilder<ScamGuardChatThreadHistory> builder)
   {
       builder.ToTable(nameof(ScamGuardChatThreadHistory));

       // ThreadId is the primary key, so each thread has at most one row; saving another entity
       // with the same ThreadId conflicts.
       builder.HasKey(e => e.ThreadId);

       builder.Property(e => e.ThreadId)
              .IsRequired(true);

       builder.Property(e => e.ChatThreadJson)
              .IsRequired(true)
              .HasColumnType("TEXT");
   }
}
