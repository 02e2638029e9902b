/*
 * Base type for request variables; Default<T> builds an empty instance of any subclass that has a
 * public parameterless constructor.
 */
namespace PelvaZo.Services.Dto.Holocron;

public class Variables
{
    /// <summary>
    /// For example, Variables.Default&lt;Variables&gt;() simply returns new Variables(); the new()
    /// constraint is what allows the call.
    /// </summary>
    public static TVariables Default<TVariables>()
    where TVariables : Variables, new() => new();
}
