using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace PelvaZo.Data.Mappings;

/// <summary>
/// One report per month: year and month together are unique.
/// </summary>
internal class MonthlySummaryReportEntityTypeConfiguration : IEntityTypeConfiguration<MonthlySummaryReport>
{
    public void Configure(EntityTypeBuilder<MonthlySummaryReport> builder)
    {
        builder.Property(x => x.Id).HasColumnName(nameof(MonthlySummaryReport.Id));
        builder.Property(x => x.Year).HasColumnName(nameof(MonthlySummaryReport.Year));
        builder.Property(x => x.Month).HasColumnName(nameof(MonthlySummaryReport.Month));
        builder.Property(x => x.ThreatsDetected).HasColumnName(nameof(MonthlySummaryReport.ThreatsDetected));
        builder.Property(x => x.ItemsQuarantined).HasColumnName(nameof(MonthlySummaryReport.ItemsQuarantined));
        builder.Property(x => x.FilesScanned).HasColumnName(nameof(MonthlySummaryReport.FilesScanned));
        builder.Property(x => x.IssuesResolved).HasColumnName(nameof(MonthlySummaryReport.IssuesResolved));
        builder.Property(x => x.ComputedAt).HasColumnName(nameof(MonthlySummaryReport.ComputedAt));
        builder.HasKey(x => x.Id);
        builder.HasIndex(x => new { x.Year, x.Month }).IsUnique();
        builder.ToTable("MonthlySummaryReports");
    }
}
