/*
 * Renames JSON properties by applying the ToSnakeCase string extension.
 */
using PelvaZo.Core.Extensions;

using System.Text.Json;

namespace PelvaZo.Services.Iris;

public class SnakeCaseNamingPolicy : JsonNamingPolicy
{
    public override string ConvertName(string name)
        => name.ToSnakeCase();
}
