namespace PelvaZo.Defines;

/// <summary>
/// The names dialogs are registered and shown under, as the dialog service takes them.
/// </summary>
public static class DialogNames
{
    public const string SimpleDialog = nameof(DialogType.SimpleDialog);
    public const string TamperProtectionPasswordDialog = nameof(TamperProtectionPasswordDialog);
}
