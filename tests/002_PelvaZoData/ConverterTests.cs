/*
 * Checks that the enum converter factory writes an enum value as its JSON property name and reads
 * only that exact name back. The member name in its own casing and a bare number are both refused.
 */
using System.Text.Json;
using PelvaZo.Core;
using PelvaZo.Data.Converters;
using Xunit;

namespace PelvaZo.Tests.Data;

public class ConverterTests
{
    private static readonly JsonSerializerOptions s_options = new() { Converters = { new JsonPropertyNameEnumConverterFactory() } };

    [Fact]
    public void EnumConverter_WritesAndReadsTheJsonPropertyName()
    {
        var json = JsonSerializer.Serialize(IndicatorVerdict.Safe, s_options);

        Assert.Equal("\"safe\"", json);
        Assert.Equal(IndicatorVerdict.Safe, JsonSerializer.Deserialize<IndicatorVerdict>(json, s_options));
    }

    [Theory]
    [InlineData("\"Safe\"")]
    [InlineData("2")]
    public void EnumConverter_RejectsOtherNamesAndNumbers(string json)
    {
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<IndicatorVerdict>(json, s_options));
    }
}
