/*
 * Purchased, used and available counts serialised under lowercase JSON names, with a shared Empty
 * instance and helpers for value checks.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;

public record Volume
{
    [JsonIgnore]
    public static Volume Empty { get; } = new Volume();

    [JsonPropertyName("purchased")]
    public int Purchased { get; set; }

    [JsonPropertyName("used")]
    public int Used { get; set; }

    [JsonPropertyName("available")]
    public int Available { get; set; }

    /// <summary>
    /// Compares the three counts, so a separately built instance with the same numbers is equal;
    /// null never is.
    /// </summary>
    public bool IsEqualVolume(Volume? other)
    {
        if (ReferenceEquals(this, other)) return true;

        return other is not null && other.Purchased == Purchased && other.Used == Used && other.Available == Available;
    }

    /// <summary>
    /// True for Empty or any instance whose counts are all zero.
    /// </summary>
    public bool IsEmpty()
    {
        return Purchased == 0 && Used == 0 && Available == 0;
    }
}
