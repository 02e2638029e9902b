using System;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The protection figures of one calendar month, computed once and kept in the database; one row
/// per year and month.
/// </summary>
public class MonthlySummaryReport
{
    public Guid Id { get; set; }
    public int Year { get; set; }
    public int Month { get; set; }
    public int ThreatsDetected { get; set; }
    public int ItemsQuarantined { get; set; }
    public int FilesScanned { get; set; }
    public int IssuesResolved { get; set; }
    public DateTime ComputedAt { get; set; }
}
