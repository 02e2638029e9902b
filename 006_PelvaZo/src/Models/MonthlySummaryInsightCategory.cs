/*
 * Groups monthly summary insights as stats, a protection score, or recommendations.
 */
namespace PelvaZo.Models;

public enum MonthlySummaryInsightCategory
{
    Stat,
    ProtectionScore,
    Recommendation
}
