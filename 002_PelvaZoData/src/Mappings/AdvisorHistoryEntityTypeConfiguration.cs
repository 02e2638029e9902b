/*
 * Maps the security advisor history entity to the AdvisorHistory table, keyed by a Guid shadow
 * property. Each advisor area (web protection, firewall, scans, webcam monitoring and so on) is an
 * owned object stored with its owner. Every one of those owned navigations is then marked
 * required. This keeps a history row as one record with all its parts present.
 */
using System;
using PelvaZo.Core;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings
{
    internal class AdvisorHistoryEntityTypeConfiguration : IEntityTypeConfiguration<AdvisorHistory>
    {
        public void Configure(EntityTypeBuilder<AdvisorHistory> builder)
        {
            // Declares ID as a shadow property: it lives only in the EF model and the table, not
            // on the AdvisorHistory class. It is referenced by name when the key is set below.
            builder.Property<Guid>("ID");

            builder
                .Property(x => x.Timestamp)
                .HasColumnName("Timestamp");

            builder
                .Property(x => x.ChangedItemType)
                .HasColumnName("ChangedItemType");

            // OwnsOne keeps each owned object's properties in the owner's table by default, as
            // columns prefixed with the navigation name (for example WebProtection_...). The owned
            // object has no identity or table of its own.
            builder.OwnsOne(x => x.WebProtection);

            builder.OwnsOne(x => x.MalwareProtection);

            builder.OwnsOne(x => x.RansomwareProtection);

            builder.OwnsOne(x => x.ExploitProtection);

            builder.OwnsOne(x => x.Firewall);

            builder.OwnsOne(x => x.Wifi);

            builder.OwnsOne(x => x.BruteForceProtection);

            builder.OwnsOne(x => x.TamperProtection);

            builder.OwnsOne(x => x.MBAutoUpdates);

            builder.OwnsOne(x => x.WindowsUpdates);

            builder.OwnsOne(x => x.RecentScans);

            builder.OwnsOne(x => x.ScheduledScans);

            builder.OwnsOne(x => x.BrowserGuard);

            builder.OwnsOne(x => x.DeviceUptime);

            builder.OwnsOne(x => x.StartupImpact);

            builder.OwnsOne(x => x.AntiVirusPrograms);

            builder.OwnsOne(x => x.UACSettings);

            builder.OwnsOne(x => x.DFPScan);

            builder.OwnsOne(x => x.IDTPActivation);

            builder.OwnsOne(x => x.WindowsPrivacySettings);

            builder.OwnsOne(x => x.RemoteDesktopPrograms);

            builder.OwnsOne(x => x.MonthlyScan);

            builder.OwnsOne(x => x.WebcamMonitoringEnable);

            builder.OwnsOne(x => x.WebcamMonitoring);

            //the following are required in the EF-Data 2.2 because the OwnsOne above are Not Required.
            builder.Navigation(x => x.WebProtection).IsRequired();
            // A required owned navigation is always materialized on load, even when all its
            // columns are null. Without this, such a part could come back as null. Adding a new
            // OwnsOne above needs a matching line here to behave the same way.
            builder.Navigation(x => x.MalwareProtection).IsRequired();
            builder.Navigation(x => x.RansomwareProtection).IsRequired();
            builder.Navigation(x => x.ExploitProtection).IsRequired();
            builder.Navigation(x => x.Firewall).IsRequired();
            builder.Navigation(x => x.Wifi).IsRequired();
            builder.Navigation(x => x.BruteForceProtection).IsRequired();
            builder.Navigation(x => x.TamperProtection).IsRequired();
            builder.Navigation(x => x.MBAutoUpdates).IsRequired();
            builder.Navigation(x => x.WindowsUpdates).IsRequired();
            builder.Navigation(x => x.RecentScans).IsRequired();
            builder.Navigation(x => x.ScheduledScans).IsRequired();
            builder.Navigation(x => x.BrowserGuard).IsRequired();
            builder.Navigation(x => x.DeviceUptime).IsRequired();
            builder.Navigation(x => x.StartupImpact).IsRequired();
            builder.Navigation(x => x.AntiVirusPrograms).IsRequired();
            builder.Navigation(x => x.UACSettings).IsRequired();
            builder.Navigation(x => x.DFPScan).IsRequired();
            builder.Navigation(x => x.IDTPActivation).IsRequired();
            builder.Navigation(x => x.WindowsPrivacySettings).IsRequired();
            builder.Navigation(x => x.RemoteDesktopPrograms).IsRequired();
            builder.Navigation(x => x.MonthlyScan).IsRequired();
            builder.Navigation(x => x.WebcamMonitoringEnable).IsRequired();
            builder.Navigation(x => x.WebcamMonitoring).IsRequired();

            // The key is the Guid shadow property declared at the top, so EF tracks it for each
            // row.
            builder.HasKey("ID");

            builder.ToTable("AdvisorHistory");
        }        
    }
}
