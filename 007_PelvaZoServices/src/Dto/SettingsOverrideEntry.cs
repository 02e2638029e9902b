namespace PelvaZo.Services.Dto;
/// <summary>
/// An entry containing an override for a setting that is Policy controlled.
/// If Enabled == true, 'Value' is used instead of using the default value for
/// the setting that would otherwise come from the policy.
/// </summary>
/// <typeparam name="TValue">value type</typeparam>
public class SettingsOverrideEntry<TValue>
{
  /// <summary>
  /// Indicates if an override should be applied
  /// </summary>
  public bool Enabled { get; init; }

  /// <summary>
  /// The value of the override if Enabled is true.
  /// </summary>
  public TValue Value { get; init; }
}
