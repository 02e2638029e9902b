using Draberia.Protection.Interop;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;

namespace PelvaZo.Models;

/// <summary>
/// One exploit protection option of the advanced settings. OptionValue holds the option's value
/// as the service stores it (a flag per application family); it is written back only when the
/// dialog's Apply runs.
/// </summary>
public class AdvancedProtectionDataModel : BindableBase
{
    private int _optionValue;

    public AdvancedProtectionDataModel(IAEService aeService, _AeOptionName name, string rootTelemetry)
    {
        Name = name;
        RootTelemetry = rootTelemetry;
        _optionValue = aeService.GetOption(name);
        ValidFamilies = aeService.GetOptionValidFamilies(name);
    }

    public _AeOptionName Name { get; }

    /// <summary>
    /// The option's text, translated under its name without the "AEOption_" prefix.
    /// </summary>
    public string Title => TranslationService.GetValue(Name.ToString().Replace("AEOption_", string.Empty));

    public string RootTelemetry { get; }

    /// <summary>
    /// The application families the option can be set for, as flags.
    /// </summary>
    public int ValidFamilies { get; }

    public int OptionValue
    {
        get => _optionValue;
        set => SetProperty(ref _optionValue, value);
    }

    /// <summary>
    /// Tells the view that every property may have changed.
    /// </summary>
    public void RaisePropertiesChanged() => RaisePropertyChanged(string.Empty);
}
