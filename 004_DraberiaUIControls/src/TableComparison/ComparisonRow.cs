namespace Draberia.UI.Controls.TableComparison;

/// <summary>
/// One row of a plan comparison table: a feature and whether each of the two plans has it.
/// </summary>
public class ComparisonRow
{
    public string Feature { get; set; }

    public bool IncludedInFirst { get; set; }

    public bool IncludedInSecond { get; set; }
}
