/*
 * Maps OutgoingConnectionBlockedNotification for EF Core. The shared base notification mapping is
 * applied first, then four firewall-related properties get explicitly named columns.
 */
using PelvaZo.Services.Dto.Notifications;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

internal class OutgoingConnectionBlockedNotificationEntityTypeConfiguration : BaseRawNotificationEntityTypeConfiguration<OutgoingConnectionBlockedNotification>
{

    public override void Configure(EntityTypeBuilder<OutgoingConnectionBlockedNotification> builder)
    {
        base.Configure(builder);
        builder.Property(x => x.Name).HasColumnName("Name");
        builder.Property(x => x.Program).HasColumnName("Program");
        builder.Property(x => x.FirewallAction).HasColumnName("FirewallAction");
        builder.Property(x => x.FirewallDirection).HasColumnName("FirewallDirection");
        // RuleData is left out of the model, so EF Core never writes it to the database and never
        // fills it when rows are read.
        builder.Ignore(x => x.RuleData);
    }
}
