using System;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;

/// <summary>
/// Context of data for QNavigation
/// </summary>
public class DCountInfo : ICymeTroModel
{
    /// <summary>
    /// The type identifier
    /// </summary>
    public int SettingId { get; } = 5;

    /// <summary>
    /// TeOverride
    /// </summary>
    public int TeOverride { get; set; }
    /// <summary>
    /// Last Truncation Date
    /// </summary>
    public string LastCountDate { get; set; }

    /// <summary>
    /// Used to track the number of d-1's to d-x, where x is the value of DTruncation at the time of the d-count event
    /// </summary>
    private int[] _dCounts = Array.Empty<int>();
    public int[] DCounts
    {
        // Returns the backing array itself, so element writes by callers change the stored counts.
        get => _dCounts;
        // Resize replaces this array, keeping the leading counts: with [3,1] and size 4 it becomes
        // [3,1,0,0]; a smaller size drops trailing counts.
        set => _dCounts = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DCountInfo"/> class.
    /// </summary>
    public DCountInfo()
    {
        // Starts at -1 rather than 0.
        TeOverride = -1;
        LastCountDate = string.Empty;
    }

    /// <summary>
    /// Resizes DCounts array to specified size.
    /// </summary>
    public void Resize(int size) => Array.Resize(ref _dCounts, size);
}
