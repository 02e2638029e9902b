namespace PelvaZo.Models;

/// <summary>
/// One card of the monthly summary: a statistic, the protection score or a recommendation.
/// </summary>
public record MonthlySummaryInsight
{
    public MonthlySummaryInsightType Type { get; init; }
    public MonthlySummaryInsightCategory Category { get; init; }
    public string ImageKey { get; init; }
    public string Title { get; init; }
    public string Description { get; init; }

    /// <summary>
    /// The protection score; set only on the score card.
    /// </summary>
    public int Score { get; init; }

    public bool IsPositive { get; init; }
}
