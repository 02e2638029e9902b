namespace PelvaZo.Core.Extensions;

public static class BoolExtensions
{
    /// <summary>
    /// Converts boolean to "true" or "false" string in lowercase.
    /// </summary>
    public static string ToLowercaseString(this bool value)
    {
        // bool.ToString gives "True" or "False", so lowercasing yields "true" or "false".
        return value.ToString().ToLower();
    }
}
